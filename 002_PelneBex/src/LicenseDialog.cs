/*
 * Builds a fixed-size licence form whose title, labels and Cancel text come from the owner's Text,
 * which is given a Swedish and an English wording. The caller supplies the welcome and info texts
 * and whether Demo is shown. OK passes company, licence and the current time to the owner's
 * SetNewLicense. Only on acceptance does it record Ok and close. On refusal it shows a message and
 * stays open, so the user can correct the entries and try again. Demo and Cancel record their
 * result and close. Because result starts as Cancel, closing the window without a button also
 * reports Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelneBex
{
    /// <summary>
    /// Dialog where the user enters a new company and licence. OK keeps the dialog open until
    /// LicenseTotalClass.SetNewLicense accepts them.
    /// </summary>
    internal class LicenseDialog : System.Windows.Forms.Form
    {
        #region Controls
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.TextBox txtLicense;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDemo;
        #endregion Controls

        #region Member variables
        private LicenseTotalClass owner;
        private LicenseDlgResultEnum result = LicenseDlgResultEnum.Cancel;
        #endregion Member variables

        #region Constructors
        public LicenseDialog( LicenseTotalClass owner, string welcomeStr, string infoStr, bool demoPossible )
        {
            InitializeComponent();
            this.owner = owner;
            lblWelcome.Text = welcomeStr;
            lblInfo.Text = infoStr;
            btnDemo.Visible = demoPossible;
            // These assignments run after InitializeComponent so that they replace the Swedish
            // texts the designer code sets.
            this.Text = owner.Text( "Licens", "Licence" );
            lblCompany.Text = owner.Text( "Företag", "Company" );
            lblLicense.Text = owner.Text( "Licens", "Licence" );
            btnCancel.Text = owner.Text( "Avbryt", "Cancel" );
        }
        #endregion

        /// <summary>
        /// Ok, Demo, or Cancel when the dialog was closed any other way.
        /// </summary>
        public LicenseDlgResultEnum Result
        {
            get { return result; }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblLicense = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDemo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold );
            this.lblWelcome.Location = new System.Drawing.Point( 16, 16 );
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size( 368, 32 );
            this.lblWelcome.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point( 16, 52 );
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size( 368, 48 );
            this.lblInfo.TabIndex = 1;
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point( 16, 112 );
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size( 96, 23 );
            this.lblCompany.TabIndex = 2;
            this.lblCompany.Text = "Företag";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point( 112, 110 );
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size( 272, 20 );
            this.txtCompany.TabIndex = 3;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new System.Drawing.Point( 16, 140 );
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new System.Drawing.Size( 96, 23 );
            this.lblLicense.TabIndex = 4;
            this.lblLicense.Text = "Licens";
            // 
            // txtLicense
            // 
            this.txtLicense.Location = new System.Drawing.Point( 112, 138 );
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size( 272, 20 );
            this.txtLicense.TabIndex = 5;
            // 
            // btnDemo
            // 
            this.btnDemo.Location = new System.Drawing.Point( 144, 180 );
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new System.Drawing.Size( 75, 23 );
            this.btnDemo.TabIndex = 8;
            this.btnDemo.Text = "Demo";
            this.btnDemo.Click += new System.EventHandler( this.btnDemo_Click );
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point( 224, 180 );
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size( 75, 23 );
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point( 304, 180 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // LicenseDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size( 400, 216 );
            this.Controls.Add( this.lblWelcome );
            this.Controls.Add( this.lblInfo );
            this.Controls.Add( this.lblCompany );
            this.Controls.Add( this.txtCompany );
            this.Controls.Add( this.lblLicense );
            this.Controls.Add( this.txtLicense );
            this.Controls.Add( this.btnDemo );
            this.Controls.Add( this.btnOk );
            this.Controls.Add( this.btnCancel );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licens";
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        #region Event handling
        private void btnOk_Click( object sender, EventArgs e )
        {
            // AcceptButton is btnOk, so pressing Enter also runs this check; nothing closes the
            // form unless the owner accepts the pair.
            if( owner.SetNewLicense( txtCompany.Text, txtLicense.Text, DateTime.Now ) )
            {
                result = LicenseDlgResultEnum.Ok;
                this.Close();
            }
            else
            {
                MessageBox.Show( this, owner.Text( "Företaget och licensen godtogs inte.", "The company and licence were not accepted." ), this.Text );
            }
        }

        private void btnCancel_Click( object sender, EventArgs e )
        {
            result = LicenseDlgResultEnum.Cancel;
            this.Close();
        }

        private void btnDemo_Click( object sender, EventArgs e )
        {
            result = LicenseDlgResultEnum.Demo;
            this.Close();
        }
        #endregion
    }
}
