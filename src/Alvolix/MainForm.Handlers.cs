namespace Alvolix
{
    /// <summary>
    /// Wired handlers with no work of their own: MainProcess opens the activity log from the same
    /// controls itself, and nothing reads an HTML panel once its document has loaded.
    /// </summary>
    partial class MainForm
    {
        private void HtmlPanelsReadyStateChanged(object sender, onlyconnect.ReadyStateChangedEventArgs e) { }
        private void pictureBox29_Click(object sender, System.EventArgs e) { }
    }
}
