using Microsoft.VisualStudio.TestTools.UnitTesting;
using TalroFen.BLL;
using TalroFen.Data;
using System.Linq;
using System.IO;

namespace TalroFen.Tests {
    
    /// <summary>
    ///This is a test class for DepartmentsManagerTest and is intended
    ///to contain all DepartmentsManagerTest Unit Tests
    ///</summary>
	[TestClass()]
	public class DepartmentsManagerTest
	{

		private TestContext testContextInstance;

		/// <summary>
		///Gets or sets the test context which provides
		///information about and functionality for the current test run.
		///</summary>
		public TestContext TestContext
		{
			get
			{
				return testContextInstance;
			}
			set
			{
				testContextInstance = value;
			}
		}

		/// <summary>
		///Each test starts from no data file
		///</summary>
		[TestInitialize()]
		public void TestInitialize()
		{
			File.Delete("departments.xml");
		}

		/// <summary>
		///A test for Delete
		///</summary>
		[TestMethod()]
		public void DeleteTest()
		{
			// get manager to read&write from designed file
			string file = "departments.xml";
			var manager = new DepartmentsManager(file);

			// save the record this test deletes
			manager.Save(new Department { Id = -1, Name = "Development" });

			// check if the file contains departments
			var departments = manager.SelectAll();
			// The file holds the "Development" department saved above; an empty file fails here
			// instead of passing with nothing checked.
			if (departments.Any() == true)
			{
				// delete this department
				var departmentToDelete = departments.FirstOrDefault(d => d.Name == "Development");
				Assert.IsNotNull(departmentToDelete);
				manager.Delete(departmentToDelete);

				// check if this department was deleted
				departments = manager.SelectAll();
				// The list is read again after deleting so the check sees the state after Delete,
				// not the list fetched before it.
				var depInList = departments.FirstOrDefault(d => d.Name == "Development");
				Assert.IsNull(depInList);
			}
			else
			{
				Assert.Fail("No available department to delete");
			}
		}

		/// <summary>
		///A test for Save
		///</summary>
		[TestMethod()]
		public void SaveTest()
		{
			// get manager to read&write from designed file
			string file = "departments.xml";
			var manager = new DepartmentsManager(file);

			// add new department
			var newDepartment = new Department { Id = -1, Name = "Development" };
			manager.Save(newDepartment);
			var departments = manager.SelectAll();

			// check if this department was inserted
			if (departments.Any() == true)
			{
				// Any() alone would pass on departments already in the file; only the name lookup
				// shows this one was saved.
				var depInList = departments.FirstOrDefault(d => d.Name == "Development");
				Assert.IsNotNull(depInList);
			}
			else
			{
				Assert.Fail("No department was inserted");
			}
		}

		/// <summary>
		///A test for Save with an existing Id
		///</summary>
		[TestMethod()]
		public void RenameTest()
		{
			var manager = new DepartmentsManager("departments.xml");
			var department = new Department { Id = -1, Name = "Development" };
			manager.Save(department);

			// rename the stored department through its Id
			manager.Save(new Department { Id = department.Id, Name = "Research" });

			var departments = manager.SelectAll();
			Assert.AreEqual(1, departments.Count);
			Assert.AreEqual(department.Id, departments[0].Id);
			Assert.AreEqual("Research", departments[0].Name);

			// an Id that is not in the file updates nothing
			manager.Save(new Department { Id = department.Id + 1, Name = "Missing" });
			departments = manager.SelectAll();
			Assert.AreEqual(1, departments.Count);
			Assert.AreEqual("Research", departments[0].Name);
		}

		/// <summary>
		///A test for the Ids that Save gives and for SelectAll without a file
		///</summary>
		[TestMethod()]
		public void IdRulesTest()
		{
			var manager = new DepartmentsManager("departments.xml");

			// a missing file reads as an empty list
			Assert.AreEqual(0, manager.SelectAll().Count);

			// the first department gets 0, each next one the highest stored Id + 1
			var first = new Department { Id = -1, Name = "First" };
			var second = new Department { Id = -1, Name = "Second" };
			var third = new Department { Id = -1, Name = "Third" };
			manager.Save(first);
			manager.Save(second);
			manager.Save(third);
			Assert.AreEqual(0, first.Id);
			Assert.AreEqual(1, second.Id);
			Assert.AreEqual(2, third.Id);

			// the gap left by a delete is not reused
			manager.Delete(second);
			var fourth = new Department { Id = -1, Name = "Fourth" };
			manager.Save(fourth);
			Assert.AreEqual(3, fourth.Id);
		}
	}
}
