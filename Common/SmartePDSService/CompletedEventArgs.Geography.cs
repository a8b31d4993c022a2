/*
 * Declares the completed-event-args types for areas, districts, tehsils, villages and towns,
 * offices, DRDA records, employees by designation and a few MIS queries. Each class has an empty
 * body and derives from ServiceCompletedEventArgs<T>. Behaviour comes from the base type, and the
 * type argument alone decides which service result the args can report. ServiceCall.Async creates
 * them through their parameterless constructor and completes them with the result or the exception
 * before raising the callback.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public class AddressGetByBPIdDocIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlAddress> { }

    public class AreaDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlArea> { }

    public class AreaEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlArea> { }

    public class AreaGetByTehsilIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlArea> { }

    public class AreaInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlArea> { }

    /// <summary>
    /// The DRDA insert, edit and delete args carry returndbmlStatus, while DRDAGetAll carries
    /// returndbmlDRDA. Handlers for the changes read a status, not DRDA records.
    /// </summary>
    public class DRDADeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class DRDAEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class DRDAGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDRDA> { }

    public class DRDAInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class DistrictDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistrict> { }

    public class DistrictEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistrict> { }

    public class DistrictGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistrict> { }

    public class DistrictGetByStateIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistrict> { }

    public class DistrictInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDistrict> { }

    public class EmployeeGetByDesignationIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlEmployee> { }

    public class MISFPSGetbyStrTehsilListCompletedEventArgs : ServiceCompletedEventArgs<returndbmlFPSHeaderView> { }

    /// <summary>
    /// The report args carry returnAnonymusType, the same result type as the select-query args.
    /// They can be paired only with a service operation returning that type.
    /// </summary>
    public class MISReportGetByParameterCompletedEventArgs : ServiceCompletedEventArgs<returnAnonymusType> { }

    public class MISTehsilGetbyStrDistrictListCompletedEventArgs : ServiceCompletedEventArgs<returndbmlTehsil> { }

    public class OfficeDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    public class OfficeEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    public class OfficeGetByAFSOOfficeIdDistrictIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    public class OfficeGetByTehsilIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    public class OfficeInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlOffice> { }

    /// <summary>
    /// Tehsil changes follow the DRDA pattern: delete, edit and insert report returndbmlStatus,
    /// while the tehsil reads report returndbmlTehsil.
    /// </summary>
    public class TehsilDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class TehsilEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class TehsilGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlTehsil> { }

    public class TehsilGetByDistrictIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlTehsil> { }

    public class TehsilInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class VillageTownDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlVillageTown> { }

    public class VillageTownEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlVillageTown> { }

    public class VillageTownGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlVillageTown> { }

    public class VillageTownGetByTehsilIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlVillageTown> { }

    public class VillageTownInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlVillageTown> { }
}
