// Replacement for the back-end WCF service: one in-memory table of rows keyed by an int id.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace SmartePDSService
{
    public class Table<T> where T : class
    {
        private readonly List<T> rows = new List<T>();
        private readonly PropertyInfo key;

        public Table(string keyName)
        {
            key = typeof(T).GetProperty(keyName);
        }

        public IEnumerable<T> Rows
        {
            get { return rows; }
        }

        public int Key(T row)
        {
            return Convert.ToInt32(key.GetValue(row, null));
        }

        public T Find(int id)
        {
            return rows.FirstOrDefault(r => Key(r) == id);
        }

        /// <summary>Stores the row under the next free id and returns that id.</summary>
        public int Insert(T row)
        {
            int id = rows.Count == 0 ? 1 : rows.Max(r => Key(r)) + 1;
            key.SetValue(row, id, null);
            rows.Add(row);
            return id;
        }

        /// <summary>Stores a reference row under the id it already has.</summary>
        public void Seed(T row)
        {
            rows.Add(row);
        }

        /// <summary>Replaces the stored row that has the same id; false when there is none.</summary>
        public bool Update(T row)
        {
            int index = rows.FindIndex(r => Key(r) == Key(row));
            if (index < 0)
            {
                return false;
            }
            rows[index] = row;
            return true;
        }

        public bool Delete(int id)
        {
            return rows.RemoveAll(r => Key(r) == id) > 0;
        }

        public ObservableCollection<T> Where(Func<T, bool> predicate)
        {
            return new ObservableCollection<T>(rows.Where(predicate));
        }

        public ObservableCollection<T> All()
        {
            return new ObservableCollection<T>(rows);
        }
    }
}
