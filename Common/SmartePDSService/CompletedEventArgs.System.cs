/*
 * Declares completion event-args types for system-configuration operations, each an empty
 * ServiceCompletedEventArgs subclass whose type argument picks the result wrapper. The operations
 * cover business processes and their elements, the BPAddTypePropertyLink and BPModiTypeLink links,
 * document types and masters, masters collections, modification types, and properties. Where the
 * wrapper is returndbmlStatus, the handler gets only a dbmlPKTable and a dbmlStatus; otherwise it
 * gets the entity wrapper with its rows.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Delete returns returndbmlStatus, but Insert and GetByBPId return
    /// returndbmlBPAddTypePropertyLinkView. So after an insert a handler can read the view rows,
    /// while after a delete it sees only status and key.
    /// </summary>
    public class BPAddTypePropertyLinkDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class BPAddTypePropertyLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPAddTypePropertyLinkView> { }

    public class BPAddTypePropertyLinkViewGetByBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPAddTypePropertyLinkView> { }

    /// <summary>
    /// All three BPElement mutations are typed on returndbmlStatus rather than returndbmlBPElement,
    /// so no dbmlBPElement rows arrive with these results.
    /// </summary>
    public class BPElementDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class BPElementEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class BPElementInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// BPModiTypeLink mirrors the link group above: delete yields status only, and insert and read
    /// yield returndbmlBPModiTypeLinkView.
    /// </summary>
    public class BPModiTypeLinkDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class BPModiTypeLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPModiTypeLinkView> { }

    public class BPModiTypeLinkViewGetByBPIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBPModiTypeLinkView> { }

    /// <summary>
    /// Business process mutations return returndbmlBusinessProcess, which holds an
    /// ObservableCollection of dbmlBusinessProcess rows together with a dbmlStatus.
    /// </summary>
    public class BusinessProcessDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBusinessProcess> { }

    public class BusinessProcessEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBusinessProcess> { }

    public class BusinessProcessInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlBusinessProcess> { }

    /// <summary>
    /// DocumentMaster delete returns returndbmlStatus, while its insert, update and both reads
    /// return returndbmlDocumentType. This group uses Update where the other groups use Edit.
    /// </summary>
    public class DocumentMasterDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class DocumentMasterInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentMasterUpdateCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentMastersGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentMastersGetByDocumentTypeIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    /// <summary>
    /// Document type operations, delete included, all return returndbmlDocumentType.
    /// </summary>
    public class DocumentTypeDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentTypeEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentTypeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentTypeInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocumentType> { }

    public class DocumentTypeLinkDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// The read by business process returns returndbmlDocTypeDocTypeLinkView, whereas delete and
    /// insert on the link return only status and key.
    /// </summary>
    public class DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs : ServiceCompletedEventArgs<returndbmlDocTypeDocTypeLinkView> { }

    public class DocumentTypeLinkInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    /// <summary>
    /// Masters collection mutations are typed on returndbmlStatus, so their results carry no
    /// dbmlMastersCollection rows.
    /// </summary>
    public class MastersCollectionDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class MastersCollectionEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class MastersCollectionInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlStatus> { }

    public class ModificationTypeDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlModificationType> { }

    public class ModificationTypeEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlModificationType> { }

    public class ModificationTypeGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlModificationType> { }

    public class ModificationTypeInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlModificationType> { }

    /// <summary>
    /// Properties results use returndbmlProperties. Besides rows and a status, that wrapper nests a
    /// returndbmlWorkFlow, so a handler may find workflow data here too.
    /// </summary>
    public class PropertiesDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class PropertiesEditCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class PropertiesGetAllCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class PropertiesInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    /// <summary>
    /// Rights properties use the same returndbmlProperties wrapper as the plain properties
    /// operations.
    /// </summary>
    public class RightsPropertiesDeleteCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }

    public class RightsPropertiesInsertCompletedEventArgs : ServiceCompletedEventArgs<returndbmlProperties> { }
}
