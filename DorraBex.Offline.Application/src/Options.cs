/*
 * Lets the user edit the application's appSettings in a two-column grid and write them back to the
 * executable's configuration file. The constructor opens that configuration and fills one row per
 * setting. Save copies each row's value into the same Configuration object, saves it and refreshes
 * the cached appSettings section. It then closes the dialog with OK.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// The Debug menu's options editor: the application settings of the configuration file, one
    /// row each. Save writes the changed values back and reloads them, so settings read through
    /// SystemOptions take the new values at once.
    /// </summary>
    public class Options : Form
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly BriterioButton _btnSave = new BriterioButton();
        private readonly BriterioButton _btnCancel = new BriterioButton();
        private readonly Configuration _configuration;

        public Options()
        {
            Text = "Options";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;

            _grid.Location = new Point(12, 12);
            _grid.Size = new Size(536, 300);
            _grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("Key", "Setting");
            _grid.Columns.Add("Value", "Value");
            // Keys cannot be edited and rows cannot be added, so every key in the grid names an
            // existing setting when Save looks it up.
            _grid.Columns[0].ReadOnly = true;

            _btnSave.Location = new Point(392, 324);
            _btnSave.Size = new Size(75, 24);
            _btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnSave.Text = "&Save";
            _btnSave.Click += BtnSaveClick;

            _btnCancel.Location = new Point(473, 324);
            _btnCancel.Size = new Size(75, 24);
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _btnCancel.Text = "Cancel";
            // Cancel closes the dialog without writing anything.
            _btnCancel.DialogResult = DialogResult.Cancel;

            Controls.Add(_grid);
            Controls.Add(_btnSave);
            Controls.Add(_btnCancel);
            CancelButton = _btnCancel;

            // Uses the application's own configuration file, not a per-user one; it stays open for
            // Save to write back.
            _configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            foreach (KeyValueConfigurationElement setting in _configuration.AppSettings.Settings)
            {
                _grid.Rows.Add(setting.Key, setting.Value);
            }
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            // Commits a cell still being edited, or its new value would be missed.
            _grid.EndEdit();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                string key = (string)row.Cells[0].Value;
                // An emptied cell converts to an empty string.
                _configuration.AppSettings.Settings[key].Value = Convert.ToString(row.Cells[1].Value);
            }
            _configuration.Save(ConfigurationSaveMode.Modified);
            // Without this, later ConfigurationManager.AppSettings reads would return the values
            // cached before the save.
            ConfigurationManager.RefreshSection("appSettings");

            // Setting DialogResult closes the modal form.
            DialogResult = DialogResult.OK;
        }
    }
}
