/*
 * Shows the online offers of a case, or of one property, in a read-only grid and opens the chosen
 * offer's PDF, downloading it first if the user agrees. The constructors store the case and
 * property, build the controls, load the header titles and bind the grid through RefreshData.
 * Binding raises DataBindingComplete, which formats the TimeStamp column and retitles columns from
 * _ColumnHeaders. The Open button passes the first selected row's offer to OpenOfferPdf. For an
 * offer not yet downloaded, that calls DownloadOfferPdf, which fetches the PDF path from the
 * server, saves the offer through _Case, rebinds the grid, and then checks the offer again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Forms
{
    /// <summary>
    /// Lists the online offers of a case, or of one property when given, and opens an offer's PDF,
    /// offering to download it first.
    /// </summary>
    public class OnlineOffersSelector : Form
    {
        /// <summary>
        /// Rebuilt on each RefreshData call. The grid is bound to an array copy of this list, so a
        /// change shows only after rebinding.
        /// </summary>
        private readonly List<IPresentableOnlineOffer> _DisplayList = new List<IPresentableOnlineOffer>();
        private readonly Case _Case;
        /// <summary>
        /// Null when the one-argument constructor is used, which makes RefreshData and the title
        /// use the whole case.
        /// </summary>
        private readonly Property _PropertyToDisplay;
        /// <summary>
        /// Filled once by LoadColumnHeaders. Each pair maps a bound property name to the header
        /// title shown.
        /// </summary>
        private readonly List<NameValuePair> _ColumnHeaders = new List<NameValuePair>();
        private BriterioButton btnOpenKfi;
        private BriterioButton btnCancel;
        private DataGridView kfiSelectorGrid;
        private Label lblMultiOffers;
        private Label lblTitle;
        private IContainer components;

        #region ctors
        public OnlineOffersSelector(Case selectedCase)
        {
            _Case = selectedCase;
            // Must run before RefreshData, which binds kfiSelectorGrid and raises its
            // DataBindingComplete handler.
            InitializeComponent();

            // Headers load before the first binding because the DataBindingComplete raised by
            // RefreshData reads _ColumnHeaders. In the other order, the first bind would keep its
            // generated titles.
            LoadColumnHeaders();
            RefreshData();
        }

        /// <summary>
        /// Only the property's offers are listed, but downloaded offers are still saved through the
        /// case.
        /// </summary>
        public OnlineOffersSelector(Case masterCase, Property property)
        {
            _Case = masterCase;
            _PropertyToDisplay = property;
            InitializeComponent();

            LoadColumnHeaders();
            RefreshData();
        }
        #endregion ctors

        private void LoadColumnHeaders()
        {
            // Names must match the bound items' property names exactly. RefreshColumnHeaders only
            // retitles columns whose DataPropertyName matches, and any other column keeps its
            // generated title.
            _ColumnHeaders.Add(new NameValuePair("ApplicationNumerAsString", "Application Number"));
            _ColumnHeaders.Add(new NameValuePair("KfiReference", "Offer"));
            _ColumnHeaders.Add(new NameValuePair("TimeStamp", "Time Received"));
        }

        private void RefreshData()
        {
            // Clearing first keeps repeated calls, such as the one after a download, from listing
            // offers twice.
            _DisplayList.Clear();
            if (_PropertyToDisplay != null)
            {
				// Offers are stored as IPresentableOnlineOffer, and btnOpenKfi_Click casts the
				// bound row item back to OnlineOffer.
				foreach (OnlineOffer offer in _PropertyToDisplay.AssociatedOnlineOffers)
				{
					_DisplayList.Add(offer);
				}
            }
            else
            {
				foreach (OnlineOffer offer in _Case.AssociatedOnlineOffers)
				{
					_DisplayList.Add(offer);
				}
            }

            // The List does not notify the grid of changes, so the grid only picks up items
            // through this binding. Binding raises DataBindingComplete, which sets the date format
            // and the column titles.
            kfiSelectorGrid.DataSource = _DisplayList.ToArray();
            kfiSelectorGrid.Refresh(); 
        }

        private void RefreshColumnHeaders()
        {
            // Every header pair is compared against every column. With three pairs and four
            // columns, that is twelve name checks, and a column matching none keeps its title.
            foreach (DataGridViewColumn column in kfiSelectorGrid.Columns)
            {
                foreach (NameValuePair columnHeader in _ColumnHeaders)
                {
                    if (column.DataPropertyName == columnHeader.Name)
                    {
                        column.HeaderText = columnHeader.Value;
                    }
                }
            }
        }

        private void OpenOfferPdf(OnlineOffer offerSelected)
        {
            // A downloaded offer opens directly. An IOException or Win32Exception from opening is
            // shown with the path, and the form stays open.
            if (offerSelected.Downloaded)
            {
                try
                {
                    // The file opens in the viewer the system has for PDFs.
                    FileUtils.ProcessStartFile(offerSelected.OfferPdfFilePath);
                }
                catch (IOException ex)
                {
                    BriterioMessageBox.Show(string.Format("Failed to open {0} . {1}", offerSelected.OfferPdfFilePath, ex.Message));
                }
                catch (Win32Exception ex)
                {
                    BriterioMessageBox.Show(string.Format("Failed to open {0} . {1}", offerSelected.OfferPdfFilePath, ex.Message));
                }
            }
            else
            {
                string message = "This Offer has not been downloaded.  Would you like to download it now?";

                DialogResult result = BriterioMessageBox.Show(message, "Download Offer?",
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No returns without downloading, which ends the prompt loop.
                if (result == DialogResult.Yes)
                {
                    DownloadOfferPdf(offerSelected);
                    // Goes back through the same check, so an offer still not marked downloaded
                    // prompts the user again until they decline.
                    OpenOfferPdf(offerSelected);
                }
            }
        }

        private static string GetOfferFromServer(OnlineOffer offer)
        {
            // The request is built from the offer itself, and GetOfferPDF returns the path that
            // DownloadOfferPdf stores on the offer.
            CaseTracking.T5OfferRequest offerState = new CaseTracking.T5OfferRequest(offer);
            return offerState.GetOfferPDF();
        }

        private void DownloadOfferPdf(OnlineOffer offerToDownload)
        {
            try
            {
                string cloudKfiFilePath = GetOfferFromServer(offerToDownload);

                // The path is set before saving so the stored offer records where its PDF is.
                offerToDownload.OfferPdfFilePath = cloudKfiFilePath;
                // Saved through the case even when only one property's offers are listed.
                _Case.AddOrUpdateOnlineOffer(offerToDownload);

                // Rebinding shows the updated offer and raises DataBindingComplete again, which
                // reapplies the date format and titles.
                RefreshData();
            }
            catch (ServiceResponseErrorException ex)
            {
                Trace.WriteLine(ex.ResponseMessage);
                DialogResult result = BriterioMessageBox.Show("Failed to download PDF. Try again?", "Download Failure", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                // Each retry calls this method again, and it stops only when the user picks
                // Cancel. The offer is then left unchanged.
                if (result == DialogResult.Retry) DownloadOfferPdf(offerToDownload);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                DialogResult result = BriterioMessageBox.Show("Failed to download PDF. Try again?", "Download Failure", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                if (result == DialogResult.Retry) DownloadOfferPdf(offerToDownload);
            }
        }

        private void btnOpenKfi_Click(object sender, EventArgs e)
        {
            // With FullRowSelect, choosing any cell selects its whole row, so a clicked cell
            // counts here.
            if (kfiSelectorGrid.SelectedRows.Count > 0)
            {
                // The grid is only bound to OnlineOffer items, so the cast holds. Only the first
                // selected row is used.
                OnlineOffer offer = (OnlineOffer)kfiSelectorGrid.SelectedRows[0].DataBoundItem;

                OpenOfferPdf(offer);
            }
            else
            {
                BriterioMessageBox.Show("Please select an offer to open", "Open Offer", MessageBoxButtons.OK,
                                      MessageBoxIcon.Information);
            }
        }

        private void OnlineOffersSelector_Load(object sender, EventArgs e)
        {
            // Uses the property's CaseID when a property was given, otherwise the case's own.
            string title = string.Format("Offer documents for {0}",
				_PropertyToDisplay != null ? _PropertyToDisplay.CaseID : _Case.CaseID);
            lblTitle.Text = title;
        }

        private void kfiSelectorGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            kfiSelectorGrid.AutoSize = true;
            // Day first with a 24-hour clock, to the second.
            kfiSelectorGrid.Columns["TimeStamp"].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            RefreshColumnHeaders();
        }

        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and holds any components added to it
            // there.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.btnOpenKfi = new BriterioButton();
			this.btnCancel = new BriterioButton();
			this.kfiSelectorGrid = new System.Windows.Forms.DataGridView();
			this.lblMultiOffers = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.kfiSelectorGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOpenKfi
			// 
			this.btnOpenKfi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOpenKfi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnOpenKfi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenKfi.ForeColor = System.Drawing.Color.White;
			this.btnOpenKfi.Location = new System.Drawing.Point(447, 129);
			this.btnOpenKfi.Name = "btnOpenKfi";
			this.btnOpenKfi.Size = new System.Drawing.Size(75, 20);
			this.btnOpenKfi.TabIndex = 1;
			this.btnOpenKfi.Text = "Open";
			this.btnOpenKfi.UseVisualStyleBackColor = false;
			this.btnOpenKfi.Click += new System.EventHandler(this.btnOpenKfi_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(366, 129);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 20);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// kfiSelectorGrid
			// 
			this.kfiSelectorGrid.AllowUserToAddRows = false;
			this.kfiSelectorGrid.AllowUserToDeleteRows = false;
			this.kfiSelectorGrid.AllowUserToResizeRows = false;
			this.kfiSelectorGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.kfiSelectorGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.kfiSelectorGrid.BackgroundColor = System.Drawing.SystemColors.Window;
			this.kfiSelectorGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.kfiSelectorGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.kfiSelectorGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.kfiSelectorGrid.Location = new System.Drawing.Point(12, 32);
			this.kfiSelectorGrid.Name = "kfiSelectorGrid";
			this.kfiSelectorGrid.ReadOnly = true;
			this.kfiSelectorGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.kfiSelectorGrid.ShowCellErrors = false;
			this.kfiSelectorGrid.ShowCellToolTips = false;
			this.kfiSelectorGrid.ShowEditingIcon = false;
			this.kfiSelectorGrid.ShowRowErrors = false;
			this.kfiSelectorGrid.Size = new System.Drawing.Size(510, 87);
			this.kfiSelectorGrid.TabIndex = 4;
			this.kfiSelectorGrid.Text = "Key Fact Illustrations for FAF";
			this.kfiSelectorGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.kfiSelectorGrid_DataBindingComplete);
			// 
			// lblMultiOffers
			// 
			this.lblMultiOffers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblMultiOffers.Location = new System.Drawing.Point(12, 129);
			this.lblMultiOffers.Name = "lblMultiOffers";
			this.lblMultiOffers.Size = new System.Drawing.Size(348, 26);
			this.lblMultiOffers.TabIndex = 5;
			this.lblMultiOffers.Text = "Where more than one Offer has been issued, we will use the most recent, indicated by time & date above";
			this.lblMultiOffers.UseMnemonic = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitle.Location = new System.Drawing.Point(12, 13);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(510, 20);
			this.lblTitle.TabIndex = 6;
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// OnlineOffersSelector
			// 
			this.AcceptButton = this.btnOpenKfi;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(534, 164);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblMultiOffers);
			this.Controls.Add(this.kfiSelectorGrid);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOpenKfi);
			this.MinimumSize = new System.Drawing.Size(550, 200);
			this.Name = "OnlineOffersSelector";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Offer Selector";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OnlineOffersSelector_Load);
			((System.ComponentModel.ISupportInitialize)(this.kfiSelectorGrid)).EndInit();
			this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
