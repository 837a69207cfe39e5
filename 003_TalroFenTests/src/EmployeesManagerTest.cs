using Microsoft.VisualStudio.TestTools.UnitTesting;
using TalroFen.BLL;
using TalroFen.Data;
using System;
using System.Linq;
using System.IO;

namespace TalroFen.Tests {
    
    /// <summary>
    ///This is a test class for EmployeesManagerTest and is intended
    ///to contain all EmployeesManagerTest Unit Tests
    ///</summary>
	[TestClass()]
	public class EmployeesManagerTest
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
			File.Delete("employees.xml");
		}

		/// <summary>
		///A test for Delete
		///</summary>
		[TestMethod()]
		public void DeleteTest()
		{
			// get manager to read&write from designed file
			string file = "employees.xml";
			var manager = new EmployeesManager(file);

			// save the record this test deletes
			manager.Save(new Employee { EmployeeId = -1, Name = "Sample", FirstName = "Jordan" });

			// check if the file contains employees
			var employees = manager.SelectAll();
			// The file holds Jordan Sample, saved above; an empty file fails here rather than
			// passing with nothing checked.
			if (employees.Any() == true)
			{
				// delete this employee
				var employeeToDelete = employees.FirstOrDefault(e => e.Name == "Sample" && e.FirstName == "Jordan");
				Assert.IsNotNull(employeeToDelete);
				manager.Delete(employeeToDelete);

				// check if this employee was deleted
				employees = manager.SelectAll();
				var employeeInList = employees.FirstOrDefault(e => e.Name == "Sample" && e.FirstName == "Jordan");
				// FirstOrDefault gives null when no employee matches both names, so null means the
				// delete took effect.
				Assert.IsNull(employeeInList);
			}
			else
			{
				Assert.Fail("No available employee to delete");
			}
		}

		/// <summary>
		///A test for Save
		///</summary>
		[TestMethod()]
		public void SaveTest()
		{
			// get manager to read&write from designed file
			string file = "employees.xml";
			var manager = new EmployeesManager(file);

			// add new employee
			var newEmployee = new Employee { EmployeeId = -1, Name = "Sample", FirstName = "Jordan" };
			manager.Save(newEmployee);
			var employees = manager.SelectAll();

			// check if this employee was inserted
			if (employees.Any() == true)
			{
				// Both Name and FirstName must match, since other employees in the file would make
				// Any() true on their own.
				var employeeInList = employees.FirstOrDefault(e => e.Name == "Sample" && e.FirstName == "Jordan");
				Assert.IsNotNull(employeeInList);
			}
			else
			{
				Assert.Fail("No employee was inserted");
			}
		}

		/// <summary>
		///A test for Save with an existing EmployeeId
		///</summary>
		[TestMethod()]
		public void UpdateTest()
		{
			var manager = new EmployeesManager("employees.xml");
			var employee = new Employee { EmployeeId = -1, Name = "Sample", FirstName = "Jordan", Birthdate = new DateTime(1990, 1, 2), ManagerId = 4, DepartmentId = 3 };
			manager.Save(employee);

			// update every editable field of the stored employee through its EmployeeId
			var update = new Employee { EmployeeId = employee.EmployeeId, Name = "Other", FirstName = "Casey", Birthdate = new DateTime(1985, 6, 7), IsManager = true, ManagerId = 5, DepartmentId = null };
			manager.Save(update);

			var employees = manager.SelectAll();
			Assert.AreEqual(1, employees.Count);
			var stored = employees[0];
			Assert.AreEqual(employee.EmployeeId, stored.EmployeeId);
			Assert.AreEqual("Other", stored.Name);
			Assert.AreEqual("Casey", stored.FirstName);
			Assert.AreEqual(new DateTime(1985, 6, 7), stored.Birthdate);
			Assert.IsTrue(stored.IsManager);
			Assert.AreEqual(5, stored.ManagerId);
			Assert.IsNull(stored.DepartmentId);

			// an EmployeeId that is not in the file updates nothing
			manager.Save(new Employee { EmployeeId = employee.EmployeeId + 1, Name = "Missing" });
			employees = manager.SelectAll();
			Assert.AreEqual(1, employees.Count);
			Assert.AreEqual("Other", employees[0].Name);
		}

		/// <summary>
		///A test for ToString
		///</summary>
		[TestMethod()]
		public void ToStringTest()
		{
			var employee = new Employee { Name = "Sample", FirstName = "Jordan" };
			Assert.AreEqual("Jordan Sample", employee.ToString());
		}

		/// <summary>
		///A test for the EmployeeIds that Save gives and for SelectAll without a file
		///</summary>
		[TestMethod()]
		public void IdRulesTest()
		{
			var manager = new EmployeesManager("employees.xml");

			// a missing file reads as an empty list
			Assert.AreEqual(0, manager.SelectAll().Count);

			// the first employee gets 0, each next one the highest stored EmployeeId + 1
			var first = new Employee { EmployeeId = -1, Name = "First" };
			var second = new Employee { EmployeeId = -1, Name = "Second" };
			var third = new Employee { EmployeeId = -1, Name = "Third" };
			manager.Save(first);
			manager.Save(second);
			manager.Save(third);
			Assert.AreEqual(0, first.EmployeeId);
			Assert.AreEqual(1, second.EmployeeId);
			Assert.AreEqual(2, third.EmployeeId);

			// the gap left by a delete is not reused
			manager.Delete(second);
			var fourth = new Employee { EmployeeId = -1, Name = "Fourth" };
			manager.Save(fourth);
			Assert.AreEqual(3, fourth.EmployeeId);
		}
	}
}
