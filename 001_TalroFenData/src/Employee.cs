/*
 * Holds one employee's record as a serializable object, linking to a manager and department by
 * nullable integer ids rather than object references.
 */
using System;

namespace TalroFen.Data
{
    [Serializable]
    public class Employee
    {
        private int _EmployeeId;
        public int EmployeeId { get { return _EmployeeId; } set { _EmployeeId = value; } }

        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

        private string _FirstName;
        public string FirstName { get { return _FirstName; } set { _FirstName = value; } }

        private DateTime _Birthdate;
        public DateTime Birthdate { get { return _Birthdate; } set { _Birthdate = value; } }

        private bool _IsManager;
        public bool IsManager { get { return _IsManager; } set { _IsManager = value; } }

        /// <summary>
        /// Null means no manager id is recorded; IsManager is set independently of this value.
        /// </summary>
        private int? _ManagerId;
        public int? ManagerId { get { return _ManagerId; } set { _ManagerId = value; } }

        private int? _DepartmentId;
        public int? DepartmentId { get { return _DepartmentId; } set { _DepartmentId = value; } }


        /// <summary>
        /// Gives first name, a space, then Name: "Ana" and "Lee" yield "Ana Lee"; a null part
        /// becomes empty.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", FirstName, Name);
        }
    } // Class
} // Namespace
