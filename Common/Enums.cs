namespace Common
{
    /// <summary>StatusId of a dbmlStatus: 1 is success.</summary>
    public enum StatusList
    {
        OK = 1
    }

    /// <summary>StatusId of a dbmlStatus: 1 is success.</summary>
    public enum Commonstatus
    {
        PassStatus = 1
    }

    /// <summary>RecordMode of a row sent to the service: 1 for a new row, 2 for an edited one.</summary>
    public enum RecordMode
    {
        Insert = 1,
        AddMode = 1,
        DML_NEW = 1,
        Update = 2,
        EditMode = 2,
        DML_EDIT = 2
    }

    /// <summary>RecordMode of a row sent to the service: 1 for a new row, 2 for an edited one.</summary>
    public enum ModeType
    {
        Create = 1,
        Update = 2
    }

    public static class CommonStatic
    {
        /// <summary>RecordMode of a row sent to the service: 1 for a new row, 2 for an edited one.</summary>
        public enum RecordMode
        {
            Add = 1,
            Edit = 2
        }
    }

    public static class ModelConstants
    {
        /// <summary>RecordMode of a row sent to the service: 1 for a new row, 2 for an edited one.</summary>
        public enum RecordMode
        {
            Save = 1,
            Modified = 2
        }
    }
}
