/*
 * Drives FormSettings through the Ui helpers and checks the results in SettingsDAL. Pincodes and
 * the upload interval are kept only after the TMI dialog answers OK, and only when the form's save
 * handler is clicked after that. Checkboxes write to the database as soon as they change. A
 * non-number interval is rejected. The G5 restore button is disabled when RF is off at load. Each
 * test unlocks first, then edits, then saves, because the unlock state decides what save writes.
 */
using System;
using System.Windows.Forms;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    public class SettingsTests : DbTest
    {
        /// <summary>
        /// The handler is registered before the click that opens the dialog, and the result it sets
        /// decides whether the settings form unlocks; the Cancel test shows the locked case.
        /// </summary>
        private static void UnlockWithTMI(FormSettings form, DialogResult answer)
        {
            Ui.WhenShown<FormTMI>(tmi => tmi.DialogResult = answer);
            Ui.Click(form, "btnTMI_Click");
        }

        [Fact]
        public void SaveAfterTMIStoresPincodesAndIntervalAndSettingsShowsThemAgain()
        {
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                UnlockWithTMI(form, DialogResult.OK);
                Ui.Field<TextBox>(form, "txtPin").Text = "1234";
                Ui.Field<TextBox>(form, "txtPinRF").Text = "5678";
                Ui.Field<TextBox>(form, "txtUpload").Text = "7";
                Ui.Click(form, "btnSave_Click");
            }
            Assert.Equal("1234", SettingsDAL.GetPinCode("BT"));
            Assert.Equal("5678", SettingsDAL.GetPinCode("RF"));
            // The interval is typed in minutes and stored in seconds, so 7 becomes 7 × 60 = 420.
            Assert.Equal(420, SettingsDAL.GetUploadIntervalSeconds());

            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                Assert.Equal("1234", Ui.Field<TextBox>(form, "txtPin").Text);
                Assert.Equal("5678", Ui.Field<TextBox>(form, "txtPinRF").Text);
                Assert.Equal("7", Ui.Field<TextBox>(form, "txtUpload").Text);
                // A freshly loaded form is locked again, so the interval box is read-only until
                // TMI is passed.
                Assert.True(Ui.Field<TextBox>(form, "txtUpload").ReadOnly);
            }
        }

        [Fact]
        public void CheckboxesWriteThroughAtOnce()
        {
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                // Setting Checked fires each box's handler, so the values reach the database
                // without any save click.
                Ui.Field<CheckBox>(form, "chkDetailed").Checked = true;
                Ui.Field<CheckBox>(form, "chkBT").Checked = true;
                Ui.Field<CheckBox>(form, "chkRF").Checked = false;
                Assert.True(SettingsDAL.EnableDetailedLog());
                Assert.True(SettingsDAL.EnableBT());
                Assert.False(SettingsDAL.EnableRF());
                // Unticking RF leaves a message in txtErrors that begins with the disable notice.
                Assert.StartsWith("Disabled RF", Ui.Field<TextBox>(form, "txtErrors").Text);
            }
        }

        [Fact]
        public void SaveWithoutUnlockingOrAfterCancelWritesNothing()
        {
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                // After Cancel the fields stay read-only and chkBT stays disabled; the text below
                // is still set in code, to show that save ignores it.
                UnlockWithTMI(form, DialogResult.Cancel);
                Assert.True(Ui.Field<TextBox>(form, "txtPin").ReadOnly);
                Assert.False(Ui.Field<CheckBox>(form, "chkBT").Enabled);
                Ui.Field<TextBox>(form, "txtPin").Text = "9999";
                Ui.Field<TextBox>(form, "txtUpload").Text = "1";
                Ui.Click(form, "btnSave_Click");
                // Save still reports success even though it wrote nothing.
                Assert.StartsWith("Saved", Ui.Field<TextBox>(form, "txtErrors").Text);
            }
            // The stored values keep their starting state: an empty BT pin and 300 seconds.
            Assert.Equal("", SettingsDAL.GetPinCode("BT"));
            Assert.Equal(300, SettingsDAL.GetUploadIntervalSeconds());
        }

        [Fact]
        public void NonNumberIntervalIsNotSavedAndSaveSaysSo()
        {
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                UnlockWithTMI(form, DialogResult.OK);
                Ui.Field<TextBox>(form, "txtUpload").Text = "five";
                Ui.Click(form, "btnSave_Click");
                // A value that is not a number leaves the interval at 300, and the save message
                // names the failure.
                Assert.StartsWith("Upload Interval not saved", Ui.Field<TextBox>(form, "txtErrors").Text);
            }
            Assert.Equal(300, SettingsDAL.GetUploadIntervalSeconds());
        }

        [Fact]
        public void RestoreIsOfferedOnlyWhenRFIsEnabledAtLoad()
        {
            // RF is turned off before the form is built because the button's state is decided at
            // load.
            SettingsDAL.UpdateEnableRF(false);
            using (FormSettings form = Ui.Show(new FormSettings()))
            {
                Assert.False(Ui.Field<Button>(form, "btnRestoreG5").Enabled);
            }
        }
    }
}
