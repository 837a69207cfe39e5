/*
 * Stores employees as one serialized List<Employee> in an XML file, with the same
 * read-modify-rewrite cycle used for departments. SelectAll loads the list, returning an empty one
 * when the file is absent. Save assigns the next EmployeeId when it is -1, or else overwrites the
 * matching stored employee, then rewrites the file. Delete removes by EmployeeId and saves only if
 * something matched.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TalroFen.Data;


namespace TalroFen.BLL
{

    public class EmployeesManager : IEntitiesManager<Employee>
    {
        /// <summary>
        /// XML file path; each public method reopens it, so no list is held between calls.
        /// </summary>
        private string _dataFile;

        public EmployeesManager(string dataFile)
        {
            _dataFile = dataFile;
        }

        public List<Employee> SelectAll()
        {
            // With no file yet, callers get an empty list and Save starts numbering at 0.
            if (!File.Exists(_dataFile)) return new List<Employee>();

            var xmlSerializer = new XmlSerializer(typeof(List<Employee>));
            using (var filestream = new FileStream(_dataFile, FileMode.Open, FileAccess.Read))
            using (var reader = XmlReader.Create(filestream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (List<Employee>)xmlSerializer.Deserialize(reader);
            }
        }

        public void Save(Employee entity)
        {
            if (entity == null)
                return;

            var employees = SelectAll();

            if (entity.EmployeeId == -1)
            {
                if (employees.Any())
                {
                    // The new EmployeeId is the highest stored one plus one; for example, ids 2
                    // and 5 give 6.
                    var lastEmployee = employees.OrderBy(e => e.EmployeeId).LastOrDefault();
                    if (lastEmployee != null)
                    {
                        entity.EmployeeId = lastEmployee.EmployeeId + 1;
                    }
                }
                else
                {
                    // The first employee in an empty or missing file gets EmployeeId 0.
                    entity.EmployeeId = 0;
                }

                employees.Add(entity);
            }
            else
            {
                var employeeToUpdate = employees.FirstOrDefault(e => e.EmployeeId == entity.EmployeeId);

                // Every editable field is copied onto the stored record, which keeps its
                // EmployeeId; an EmployeeId that is not in the file updates nothing.
                if (employeeToUpdate != null)
                {
                    employeeToUpdate.Name = entity.Name;
                    employeeToUpdate.FirstName = entity.FirstName;
                    employeeToUpdate.Birthdate = entity.Birthdate;
                    // DepartmentId and ManagerId are copied as given; nothing here checks that
                    // they match a stored department or employee.
                    employeeToUpdate.DepartmentId = entity.DepartmentId;
                    employeeToUpdate.IsManager = entity.IsManager;
                    employeeToUpdate.ManagerId = entity.ManagerId;
                }
            }

            SerializeList(employees);
        }

        public void Delete(Employee entity)
        {
            if (entity == null)
                return;

            var employees = SelectAll();
            if (employees.Any())
            {
                var employee = employees.FirstOrDefault(e => e.EmployeeId == entity.EmployeeId);
                if (employee != null)
                {
                    // Removal and the rewrite happen only for a matching EmployeeId; otherwise the
                    // file stays as it was.
                    employees.Remove(employee);
                    SerializeList(employees);
                }

            }
        }


        private void SerializeList(List<Employee> employees)
        {
            // Deleting first matters because OpenOrCreate keeps the old length, and leftover bytes
            // would follow the new XML.
            if (File.Exists(_dataFile))
            {
                File.Delete(_dataFile);
            }

            var xmlSerializer = new XmlSerializer(typeof(List<Employee>));
            using (var filestream = new FileStream(_dataFile, FileMode.OpenOrCreate, FileAccess.Write))
            {
                xmlSerializer.Serialize(filestream, employees);
            }
        }
    }
}
