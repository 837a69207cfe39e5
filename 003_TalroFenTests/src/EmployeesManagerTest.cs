using Microsoft.VisualStudio.TestTools.UnitTesting;
using TalroFen.BLL;
using TalroFen.Data;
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
				var employeeToDelete = employees.FirstOrDefault(d => d.Name == "Sample" && d.FirstName == "Jordan");
				Assert.IsNotNull(employeeToDelete);
				manager.Delete(employeeToDelete);

				// check if this employee was deleted
				employees = manager.SelectAll();
				var employeesInList = employees.FirstOrDefault(d => d.Name == "Sample" && d.FirstName == "Jordan");
				// FirstOrDefault gives null when no employee matches both names, so null means the
				// delete took effect.
				Assert.IsNull(employeesInList);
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
				var employeeInList = employees.FirstOrDefault(d => d.Name == "Sample" && d.FirstName == "Jordan");
				Assert.IsNotNull(employeeInList);
			}
			else
			{
				Assert.Fail("No employee was inserted");
			}
		}
	}
}
