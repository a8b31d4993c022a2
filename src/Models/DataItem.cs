/*
 * Plain data holder with three settable string properties and no logic.
 */
using System;

namespace MasterModule.Models
{
    public class DataItem
    {
        public String Id { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
    }
}
