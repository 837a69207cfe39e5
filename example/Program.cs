using System;
using System.IO;
using TalroFen.BLL;
using TalroFen.Data;


namespace TalroFen.Example
{

    /// <summary>
    /// A caller of the library: keeps departments.xml and employees.xml in the data folder given
    /// as the first argument (the current folder when none is given), does each job once and
    /// prints both lists as they are in the files.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string dataFolder = args.Length > 0 ? args[0] : ".";
            var departmentsManager = new DepartmentsManager(Path.Combine(dataFolder, "departments.xml"));
            var employeesManager = new EmployeesManager(Path.Combine(dataFolder, "employees.xml"));

            // An Id of -1 asks the manager for a new record; Save sets the Id it gets.
            var sales = new Department { Id = -1, Name = "Sales" };
            var archive = new Department { Id = -1, Name = "Archive" };
            departmentsManager.Save(sales);
            departmentsManager.Save(archive);

            var manager = new Employee { EmployeeId = -1, FirstName = "Ann", Name = "Berg", Birthdate = new DateTime(1980, 5, 1), IsManager = true, DepartmentId = sales.Id };
            employeesManager.Save(manager);
            var clerk = new Employee { EmployeeId = -1, FirstName = "Tom", Name = "Lind", Birthdate = new DateTime(1992, 9, 15), ManagerId = manager.EmployeeId, DepartmentId = sales.Id };
            employeesManager.Save(clerk);

            // A known Id updates the stored record.
            sales.Name = "Sales and Service";
            departmentsManager.Save(sales);
            manager.Name = "Berg-Holm";
            employeesManager.Save(manager);

            departmentsManager.Delete(archive);
            employeesManager.Delete(clerk);

            Console.WriteLine("Departments:");
            foreach (var department in departmentsManager.SelectAll())
            {
                Console.WriteLine("{0} {1}", department.Id, department.Name);
            }

            Console.WriteLine("Employees:");
            foreach (var employee in employeesManager.SelectAll())
            {
                Console.WriteLine("{0} {1}", employee.EmployeeId, employee);
            }
        }
    }
}
