using System.Collections.ObjectModel;
using System.Reflection;

namespace Common
{
    /// <summary>Copies rows by value, so a snapshot and the row being edited stay separate objects.</summary>
    public static class GeneralColl<T> where T : class, new()
    {
        /// <summary>Copies every readable and writable public property of source onto target.</summary>
        public static void CopyObject(T source, T target)
        {
            if (source == null || target == null)
            {
                return;
            }
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(target, property.GetValue(source, null), null);
                }
            }
        }

        /// <summary>Refills target, keeping the same collection instance, with copies of source's rows.</summary>
        public static void CopyCollection(ObservableCollection<T> source, ObservableCollection<T> target)
        {
            if (target == null || ReferenceEquals(source, target))
            {
                return;
            }
            target.Clear();
            if (source == null)
            {
                return;
            }
            foreach (T row in source)
            {
                T copy = new T();
                CopyObject(row, copy);
                target.Add(copy);
            }
        }
    }
}
