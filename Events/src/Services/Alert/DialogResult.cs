namespace Events.Services.Alert
{
    /// <summary>
    /// Response code of a dialog alert (AlertServiceResponseEventArgs.ResponseCode), the same codes
    /// as DialogAlert.ResultCode.
    /// </summary>
    public enum DialogResult
    {
        Negative = (int) DialogAlert.ResultCode.Negative,
        Cancel = (int) DialogAlert.ResultCode.Cancel,
        Positive = (int) DialogAlert.ResultCode.Positive
    }
}
