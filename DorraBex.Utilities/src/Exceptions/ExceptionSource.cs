namespace DorraBex.Utilities.Exceptions
{
    /// <summary>
    /// Where a failure came from, carried by FormProcessingException and read by its handlers.
    /// </summary>
    public enum ExceptionSource
    {
        Client,
        ClientProcessingForm,
        Financial,
        FormsEngine,
        IntraBank,
        MortgageWriter,
        Remote,
        Server
    }
}
