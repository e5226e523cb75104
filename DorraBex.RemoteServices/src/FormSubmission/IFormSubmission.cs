namespace DorraBex.RemoteServices.FormSubmission
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitKFIT2CompletedEventHandler(object sender, SubmitKFIT2CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitKFIT3CompletedEventHandler(object sender, SubmitKFIT3CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitKFIT4CompletedEventHandler(object sender, SubmitKFIT4CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitKFIT5CompletedEventHandler(object sender, SubmitKFIT5CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitKFIT6CompletedEventHandler(object sender, SubmitKFIT6CompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitAIPCompletedEventHandler(object sender, SubmitAIPCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void SubmitCaseTrackCompletedEventHandler(object sender, SubmitCaseTrackCompletedEventArgs e);

    /// <summary>
    /// The FormSubmission web service's operations.
    /// </summary>
    public interface IFormSubmission
    {
        string SubmitKFIT2(string kfiXml);

        string SubmitKFIT3(string kfiXml);

        string SubmitKFIT4(string kfiXml);

        string SubmitKFIT5(string kfiXml);

        string SubmitKFIT6(string kfiXml);

        System.Xml.XmlNode SubmitAIP(string aipXml);

        System.Xml.XmlNode SubmitCaseTrack(string ctXml);
    }
}
