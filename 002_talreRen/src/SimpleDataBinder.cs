namespace talreRen
{
    /// <summary>
    /// The binder handed to IDataBinderColumn and IDataBinderRelatedRecords (Delegates.cs); no
    /// member of it is called, so it is a plain component like SimpleDataEngine.
    /// </summary>
    public class SimpleDataBinder : System.ComponentModel.Component
    {
    }
}
