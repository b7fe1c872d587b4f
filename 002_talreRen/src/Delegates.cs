using System.ComponentModel;

/// <summary>
/// Represents the method to handle the standard events.
/// </summary>
public delegate void BasicEvent();
/// <summary>
/// Represents the method to handle the standard events with a sender
/// </summary>
/// <param name="Sender">The object sending the event.</param>
public delegate void SimpleEvent(object Sender);

/// <summary>
/// Carries only a status text, without the sender that SimpleEvent passes.
/// </summary>
public delegate void StatusMessageHandler(string Message);

namespace talreRen
{
    /// <summary>
    /// Represents the methot to handle the Initializing Column event.
    /// </summary>
    /// <param name="Binder"></param>
    public delegate void IDataBinderColumnInitializeHandler(SimpleDataBinder Binder);

    /// <summary>
    /// A column in a collection of DataBinder records, capable of validation.
    /// </summary>
    public interface IDataBinderColumn
    {
        /// <summary>
        /// Gets or sets the value of the current record.
        /// </summary>
        [Browsable(false)]
        object Value { get; set; }
        /// <summary>
        /// Inits the object for use.
        /// </summary>
        /// <param name="Binder"></param>
        void Init(SimpleDataBinder Binder);
        
        /// <summary>
        /// Informs the object that it needs to validate itself, e.valid to false if there is a problem along with a message.
        /// </summary>
        /// <param name="e"></param>
        void IsValid(DataBinderIsValidArgs e);

    }
    
    /// <summary>
    /// Related records tied to a binder. Select loads them, IsValid checks them, Update writes
    /// them, and LazySelect decides when Select runs.
    /// </summary>
    public interface IDataBinderRelatedRecords
    {
        /// <summary>
        /// Performs the select to initialize the collection of records.
        /// </summary>
        /// <param name="Binder"></param>
        void Select(SimpleDataBinder Binder);
        /// <summary>
        /// Can be similar to the isvalid, if there are invalid records after the 
        /// collectionvalue is saved, return false and the edit dialog
        /// will remain active. 
        /// </summary>
        /// <returns></returns>
        bool IsValid();
        /// <summary>
        /// Returns True if selecta are handled individually when a single row is selected in the Binder,
        /// if it returns false the select is performed at the time of custobind
        /// 
        /// When possible, selects should be made lazy if they are peculiar to the individual record and are not a complete refresh of all data.
        /// </summary>
        /// <returns></returns>
        bool LazySelect();

        /// <summary>
        /// Writes through the transaction supplied by the caller rather than opening its own.
        /// </summary>
        bool Update(SimpleDataBinder Binder, System.Data.SqlClient.SqlTransaction Transaction);
    }
}
