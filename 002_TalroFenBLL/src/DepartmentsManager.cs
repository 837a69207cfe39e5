/*
 * Stores departments as one serialized List<Department> in an XML file and rewrites the whole file
 * on each change. SelectAll reads the list back and treats a missing file as empty. Save and
 * Delete each load the full list through SelectAll, change it in memory, and pass it to
 * SerializeList, which deletes and recreates the file. An Id of -1 marks a new department that is
 * given the next free Id.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using TalroFen.Data;


namespace TalroFen.BLL
{

    public class DepartmentsManager : IEntitiesManager<Department>
    {
        /// <summary>
        /// Path of the XML file; every call reads it again rather than keeping a cached list.
        /// </summary>
        private string _dataFile;

        public DepartmentsManager(string dataFile)
        {
            _dataFile = dataFile;
        }

        public List<Department> SelectAll()
        {
            // A missing file means there are no departments yet, which lets Save create the first
            // file.
            if (!File.Exists(_dataFile)) return new List<Department>();

            var xmlSerializer = new XmlSerializer(typeof(List<Department>));
            using (var filestream = new FileStream(_dataFile, FileMode.Open, FileAccess.Read))
            using (var reader = XmlReader.Create(filestream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (List<Department>)xmlSerializer.Deserialize(reader);
            }
        }

        public void Save(Department entity)
        {
            if (entity == null)
                return;

            var departments = SelectAll();

            if (entity.Id == -1)
            {
                if (departments.Any())
                {
                    // The new Id is the largest stored Id plus one; for example, Ids 0, 3 and 7
                    // give 8, so gaps left by Delete are never reused.
                    var lastDepartment = departments.OrderBy(d => d.Id).LastOrDefault();
                    if (lastDepartment != null)
                    {
                        entity.Id = lastDepartment.Id + 1;
                    }
                }
                else
                {
                    // The first department added to an empty or missing file gets Id 0.
                    entity.Id = 0;
                }

                departments.Add(entity);
            }
            else
            {
                // Only Name is copied onto the stored record; an Id that is not in the file
                // updates nothing.
                var departmentToUpdate = departments.FirstOrDefault(d => d.Id == entity.Id);
                if (departmentToUpdate != null)
                    departmentToUpdate.Name = entity.Name;
            }

            SerializeList(departments);
        }

        public void Delete(Department entity)
        {
            if (entity == null)
                return;

            var departments = SelectAll();
            if (departments.Any())
            {
                var department = departments.FirstOrDefault(d => d.Id == entity.Id);
                if (department != null)
                {
                    // The file is rewritten only when a matching department was removed; an
                    // unknown Id leaves it untouched.
                    departments.Remove(department);
                    SerializeList(departments);
                }

            }
        }


        private void SerializeList(List<Department> departments)
        {
            // The old file is deleted first because OpenOrCreate does not truncate, so a shorter
            // list would otherwise leave the tail of the old XML behind.
            if (File.Exists(_dataFile))
                File.Delete(_dataFile);

            var xmlSerializer = new XmlSerializer(typeof(List<Department>));
            using (var filestream = new FileStream(_dataFile, FileMode.OpenOrCreate, FileAccess.Write))
            {
                xmlSerializer.Serialize(filestream, departments);
            }
        }
    }
}
