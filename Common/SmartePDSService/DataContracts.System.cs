/*
 * Declares the WCF data contracts for document masters, document types, their links to business
 * processes, modification types and two business-process link views, plus the wrappers that
 * service calls return them in. Each entity keeps its values in private fields and sets them
 * through SetProperty, passing the property name as a string. DataContractSerializer serializes
 * only the [DataMember] properties, by name, and because no Order is given it writes them in
 * alphabetical order. The view classes hold fields flattened from several records and leave out
 * audit fields. Four of the five wrappers pair a collection with a dbmlStatus, but
 * returndbmlDocTypeDocTypeLinkView carries rows only.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlBPAddTypePropertyLinkView : DataContractBase
    {
        /// <summary>
        /// Each row joins a BPId to an AddTypePropertyId and carries the Property text for that id.
        /// Nothing in this class keeps that text in step with the property record, so it holds
        /// whatever the service filled in when the row was fetched.
        /// </summary>
        private int _AddTypePropertyId;
        [DataMember]
        public int AddTypePropertyId { get { return _AddTypePropertyId; } set { SetProperty(ref _AddTypePropertyId, value, "AddTypePropertyId"); } }

        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        private string _Property;
        [DataMember]
        public string Property { get { return _Property; } set { SetProperty(ref _Property, value, "Property"); } }
    }

    [DataContract]
    public partial class dbmlBPModiTypeLinkView : DataContractBase
    {
        private int _BPId;
        [DataMember]
        public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }

        /// <summary>
        /// ModificationTypeId and ModificationTypeName repeat two fields of dbmlModificationType,
        /// so a row names a modification type linked to BPId without that type's Sequence or audit
        /// fields.
        /// </summary>
        private int _ModificationTypeId;
        [DataMember]
        public int ModificationTypeId { get { return _ModificationTypeId; } set { SetProperty(ref _ModificationTypeId, value, "ModificationTypeId"); } }

        private string _ModificationTypeName;
        [DataMember]
        public string ModificationTypeName { get { return _ModificationTypeName; } set { SetProperty(ref _ModificationTypeName, value, "ModificationTypeName"); } }
    }

    [DataContract]
    public partial class dbmlDocumentDocumentTypeLinking : DataContractBase
    {
        /// <summary>
        /// Holds only two keys: the DocumentId of dbmlDocumentMaster and the DocumentTypeId of
        /// dbmlDocumentType. It has no id and no audit fields of its own, so one document linked to
        /// two types appears as two rows.
        /// </summary>
        private int _DocumentId;
        [DataMember]
        public int DocumentId { get { return _DocumentId; } set { SetProperty(ref _DocumentId, value, "DocumentId"); } }

        private int _DocumentTypeId;
        [DataMember]
        public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }
    }

    [DataContract]
    public partial class dbmlDocumentMaster : DataContractBase
    {
        private string _DocumentDescription;
        [DataMember]
        public string DocumentDescription { get { return _DocumentDescription; } set { SetProperty(ref _DocumentDescription, value, "DocumentDescription"); } }

        private int _DocumentId;
        [DataMember]
        public int DocumentId { get { return _DocumentId; } set { SetProperty(ref _DocumentId, value, "DocumentId"); } }

        private string _DocumentName;
        [DataMember]
        public string DocumentName { get { return _DocumentName; } set { SetProperty(ref _DocumentName, value, "DocumentName"); } }

        private string _DocumentNameLL;
        [DataMember]
        public string DocumentNameLL { get { return _DocumentNameLL; } set { SetProperty(ref _DocumentNameLL, value, "DocumentNameLL"); } }

        /// <summary>
        /// RecordMode is a nullable byte, so it holds 0 to 255 or null. dbmlDocumentType and
        /// dbmlModificationType declare the same field.
        /// </summary>
        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        /// <summary>
        /// An unsaved master reads null for UpdateDate and 0 for UpdateId, because only the date is
        /// nullable.
        /// </summary>
        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlDocumentType : DataContractBase
    {
        /// <summary>
        /// Tracks both creation (CreateDate/CreateId) and the last update (UpdateDate/UpdateId).
        /// Each date is nullable, and each id is an int that reads 0 until it is set.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        /// <summary>
        /// Text comes in English and Hindi pairs: DescriptionEnglish/DescriptionHindi and
        /// DocumentTypeEnglish/DocumentTypeHindi. Each string is set on its own, so one language
        /// can be filled while the other stays null.
        /// </summary>
        private string _DescriptionEnglish;
        [DataMember]
        public string DescriptionEnglish { get { return _DescriptionEnglish; } set { SetProperty(ref _DescriptionEnglish, value, "DescriptionEnglish"); } }

        private string _DescriptionHindi;
        [DataMember]
        public string DescriptionHindi { get { return _DescriptionHindi; } set { SetProperty(ref _DescriptionHindi, value, "DescriptionHindi"); } }

        private string _DocumentTypeEnglish;
        [DataMember]
        public string DocumentTypeEnglish { get { return _DocumentTypeEnglish; } set { SetProperty(ref _DocumentTypeEnglish, value, "DocumentTypeEnglish"); } }

        private string _DocumentTypeHindi;
        [DataMember]
        public string DocumentTypeHindi { get { return _DocumentTypeHindi; } set { SetProperty(ref _DocumentTypeHindi, value, "DocumentTypeHindi"); } }

        private int _DocumentTypeId;
        [DataMember]
        public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlDocumentTypeDocumentTypeLinkView : DataContractBase
    {
        /// <summary>
        /// Carries the three ids of dbmlDocumentTypeLink and the four text fields of
        /// dbmlDocumentType, without either record's audit fields. Because the row is a serialized
        /// copy, a later change to a document type's text shows up here only after the view is
        /// fetched again.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private string _DescriptionEnglish;
        [DataMember]
        public string DescriptionEnglish { get { return _DescriptionEnglish; } set { SetProperty(ref _DescriptionEnglish, value, "DescriptionEnglish"); } }

        private string _DescriptionHindi;
        [DataMember]
        public string DescriptionHindi { get { return _DescriptionHindi; } set { SetProperty(ref _DescriptionHindi, value, "DescriptionHindi"); } }

        private string _DocumentTypeEnglish;
        [DataMember]
        public string DocumentTypeEnglish { get { return _DocumentTypeEnglish; } set { SetProperty(ref _DocumentTypeEnglish, value, "DocumentTypeEnglish"); } }

        private string _DocumentTypeHindi;
        [DataMember]
        public string DocumentTypeHindi { get { return _DocumentTypeHindi; } set { SetProperty(ref _DocumentTypeHindi, value, "DocumentTypeHindi"); } }

        private int _DocumentTypeId;
        [DataMember]
        public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }

        private int _DocumentTypeLinkId;
        [DataMember]
        public int DocumentTypeLinkId { get { return _DocumentTypeLinkId; } set { SetProperty(ref _DocumentTypeLinkId, value, "DocumentTypeLinkId"); } }
    }

    [DataContract]
    public partial class dbmlDocumentTypeLink : DataContractBase
    {
        /// <summary>
        /// A link binds one DocumentTypeId to one BusinessProcessId under its own
        /// DocumentTypeLinkId. dbmlDocumentTypeDocumentTypeLinkView is this record with the type's
        /// English and Hindi text joined in.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember]
        public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }

        private int _DocumentTypeId;
        [DataMember]
        public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }

        private int _DocumentTypeLinkId;
        [DataMember]
        public int DocumentTypeLinkId { get { return _DocumentTypeLinkId; } set { SetProperty(ref _DocumentTypeLinkId, value, "DocumentTypeLinkId"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlModificationType : DataContractBase
    {
        private DateTime? _CreateDate;
        [DataMember]
        public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }

        private int _CreateId;
        [DataMember]
        public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }

        private int _ModificationTypeId;
        [DataMember]
        public int ModificationTypeId { get { return _ModificationTypeId; } set { SetProperty(ref _ModificationTypeId, value, "ModificationTypeId"); } }

        private string _ModificationTypeName;
        [DataMember]
        public string ModificationTypeName { get { return _ModificationTypeName; } set { SetProperty(ref _ModificationTypeName, value, "ModificationTypeName"); } }

        private byte? _RecordMode;
        [DataMember]
        public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }

        /// <summary>
        /// Sequence is nullable, so a modification type can have no position. If the list is sorted
        /// with LINQ OrderBy on this field, null sorts before 1, because the default comparer for
        /// int? treats null as smallest.
        /// </summary>
        private int? _Sequence;
        [DataMember]
        public int? Sequence { get { return _Sequence; } set { SetProperty(ref _Sequence, value, "Sequence"); } }

        private DateTime? _UpdateDate;
        [DataMember]
        public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }

        private int _UpdateId;
        [DataMember]
        public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class returndbmlBPAddTypePropertyLinkView
    {
        /// <summary>
        /// The view rows and the call's dbmlStatus travel together in one message.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlBPAddTypePropertyLinkView> objdbmlBPAddTypePropertyLinkView { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlBPModiTypeLinkView
    {
        [DataMember]
        public ObservableCollection<dbmlBPModiTypeLinkView> objdbmlBPModiTypeLinkView { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlDocTypeDocTypeLinkView
    {
        /// <summary>
        /// Unlike the other wrappers in this file, this one has no objdbmlStatus. The caller can
        /// tell only from a null or empty collection that no rows came back.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocTypeDocTypeLinkView { get; set; }
    }

    [DataContract]
    public partial class returndbmlDocumentType
    {
        /// <summary>
        /// Besides the document types, this wrapper also carries document masters in
        /// objdbmlDocumentMaster, so one reply can fill both lists.
        /// </summary>
        [DataMember]
        public ObservableCollection<dbmlDocumentMaster> objdbmlDocumentMaster { get; set; }

        [DataMember]
        public ObservableCollection<dbmlDocumentType> objdbmlDocumentType { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public partial class returndbmlModificationType
    {
        [DataMember]
        public ObservableCollection<dbmlModificationType> objdbmlModificationType { get; set; }

        [DataMember]
        public dbmlStatus objdbmlStatus { get; set; }
    }
}
