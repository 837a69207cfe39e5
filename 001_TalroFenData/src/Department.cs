/*
 * Holds a department's numeric id and name as a serializable object with plain get/set properties.
 */
using System;

namespace TalroFen.Data
{
    [Serializable]
    public class Department
    {
        private int _Id;
        public int Id { get { return _Id; } set { _Id = value; } }

        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

    } // Class
} // Namespace
