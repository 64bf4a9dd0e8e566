namespace Alvolix
{
    /// <summary>
    /// The event handlers that the designer parts (InitializeComponentPart2 .. 8) wire; empty until written.
    /// </summary>
    partial class MainForm
    {
        private void cboThreadUsage_SelectionChangeCommitted(object sender, System.EventArgs e) { }
        private void HtmlPanelsReadyStateChanged(object sender, onlyconnect.ReadyStateChangedEventArgs e) { }
        private void picSettProxyConfig_Click(object sender, System.EventArgs e) { }
        private void lblSettBalloonTips_Click(object sender, System.EventArgs e) { }
        private void lblSettUserNamePass_Click(object sender, System.EventArgs e) { }
        private void lblSettProgStart_Click(object sender, System.EventArgs e) { }
        private void lblSettUpdateType_Click(object sender, System.EventArgs e) { }
        private void lblSettCompUsage_Click(object sender, System.EventArgs e) { }
        private void lblSettServer_Click(object sender, System.EventArgs e) { }
        private void cboSegmentedDownloadType_SelectedIndexChanged(object sender, System.EventArgs e) { }
        private void lblSettMAIN_Click(object sender, System.EventArgs e) { }
        private void timeEditSingleUpdateTime_EditValueChanged(object sender, System.EventArgs e) { }
        private void rdoServerDefault_CheckedChanged(object sender, System.EventArgs e) { }
        private void chkScheduledUpdateRelatedDBS_EditValueChanged(object sender, System.EventArgs e) { }
        private void radioGroupUpdateChoice_SelectedIndexChanged(object sender, System.EventArgs e) { }
        private void btnResetMiniTrayWindow_Click(object sender, System.EventArgs e) { }
        private void rdoShowWindowType_SelectedIndexChanged(object sender, System.EventArgs e) { }
        private void chkRunOnWindowsStart_CheckedChanged(object sender, System.EventArgs e) { }
        private void chkRunOnWindowsStart_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e) { }
        private void pageSettingsLogin_Enter(object sender, System.EventArgs e) { }
        private void btnShowPasswords_Click(object sender, System.EventArgs e) { }
        private void btnPasswordSave_Click(object sender, System.EventArgs e) { }
        private void txtUsername_EditValueChanged(object sender, System.EventArgs e) { }
        private void txtPassword1_EditValueChanged(object sender, System.EventArgs e) { }
        private void pictureBox29_Click(object sender, System.EventArgs e) { }
        private void pageSettingManualProxy_Enter(object sender, System.EventArgs e) { }
        private void txtManualProxyURI_EditValueChanged(object sender, System.EventArgs e) { }
        private void rdogrpProxySelect_SelectedIndexChanged(object sender, System.EventArgs e) { }
        private void OnPopBalloonChanged(object sender, System.EventArgs e) { }
        private void tabUpdate_Click(object sender, System.EventArgs e) { }
        private void lblUpdate_Click(object sender, System.EventArgs e) { }
        private void MainForm_Activated(object sender, System.EventArgs e) { }
        private void MainForm_Deactivate(object sender, System.EventArgs e) { }
        private void MainForm_Shown(object sender, System.EventArgs e) { }
        private void MainForm_SizeChanged_1(object sender, System.EventArgs e) { }
    }
}
