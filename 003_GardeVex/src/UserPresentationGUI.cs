/*
 * Windows Forms dialog that shows one user's name and civic number, plus a tree of the rights they
 * hold. Init fills it before display. It sets the thread's UI culture from the "locale" app
 * setting, then loads every caption through a ResourceManager that is created once. Next it sets
 * the two value labels and rebuilds the tree. The tree nests roles, products, customers and BG
 * numbers, and groups service bureau customers under an extra bureau node. After Init, every
 * caption comes from resource strings instead of the designer's Swedish defaults.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Configuration;
using System.Reflection;

using PageroBgLinkAPI.UserRights;

namespace GardeVex
{
    /// <summary>
    /// Dialog showing the user's personal info and authorization matrix.
    /// </summary>
    public class UserPresentationGUI : System.Windows.Forms.Form
    {
        #region Controls
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblPersNr;
        private System.Windows.Forms.TreeView tvAuthMatrix;
        private System.Windows.Forms.Label lblNameDesc;
        private System.Windows.Forms.Label lblPersNrDesc;
        private System.Windows.Forms.GroupBox gbAuthMatrix;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox gbPersonalInfo;
        private System.Windows.Forms.PictureBox pictureBox;
        #endregion Controls

        #region Member variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Created on the first SetUILanguage call and reused afterwards. InitiateFormLanguage,
        /// TranslateRole and InitAuthenticationMatrix all read it, so SetUILanguage must run before
        /// any of them.
        /// </summary>
        private ResourceManager m_ResourceManager;
        #endregion Member variables

        #region Constructors
        public UserPresentationGUI()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Initializes the form with the given user rights.
        /// </summary>
        public void Init( IUserRights userRights )
        {
            // The culture is set before the first GetString call so that every lookup resolves
            // against the configured language.
            SetUILanguage();
            InitiateFormLanguage();
            // Name and civic number are shown as given, with no resource lookup.
            lblName.Text = userRights.UserName;
            lblPersNr.Text = userRights.CivicNumber;

            // Runs last, because it depends on the resource manager and culture set up above.
            InitAuthenticationMatrix( userRights );
		}

        private void SetUILanguage()
        {
            if( m_ResourceManager == null )
            {
                // The base name is only checked at the first GetString call. If it is wrong, that
                // call throws MissingManifestResourceException.
                m_ResourceManager = new ResourceManager( "GardeVex.GardeVex", Assembly.GetExecutingAssembly() );
            }

            // A missing key gives null, and new CultureInfo(null) throws ArgumentNullException. An
            // unknown culture name also throws, and the catch below absorbs both.
            string locale = ConfigurationSettings.AppSettings.Get( "locale" );
            try
            {
                // On any failure the thread keeps its existing UI culture, and resource lookups
                // follow that culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo( locale );
            }
            // to standard culture if the culture wasn't found
            catch( Exception )
            {
            }
        }

        /// <summary>
        /// Overwrites the designer's Swedish texts, so the dialog caption, field descriptions,
        /// group titles and button follow the resource culture.
        /// </summary>
        private void InitiateFormLanguage()
        {
            this.Text = m_ResourceManager.GetString( "frameCaption" );
            lblNameDesc.Text = m_ResourceManager.GetString( "username" );
            lblPersNrDesc.Text = m_ResourceManager.GetString( "personalIdNr" );
            gbAuthMatrix.Text = m_ResourceManager.GetString( "authMatrix" );
            gbPersonalInfo.Text = m_ResourceManager.GetString( "persInfo" );
            btnClose.Text = m_ResourceManager.GetString( "close" );
        }

        /// <summary>
        /// Maps a one-letter role id to its caption, ignoring case. For example, "U" yields the
        /// role_u string, while "x" or any other id yields "". A null id throws at ToLower.
        /// </summary>
        private string TranslateRole( string description )
        {
            string sRole = "";
            switch( description.ToLower() )
		    {
                case "s":
                    sRole = m_ResourceManager.GetString( "role_s" );
                    break;
                case "u":
			        sRole = m_ResourceManager.GetString( "role_u" );
                    break;
                case "d":
			        sRole = m_ResourceManager.GetString( "role_d" );
                    break;
            }
             return sRole;
        }

        private void InitAuthenticationMatrix( IUserRights userRights )
        {
            // BeginUpdate holds off repainting while many nodes are added. Clear makes a repeated
            // Init rebuild the tree instead of appending to it.
            tvAuthMatrix.BeginUpdate();
            tvAuthMatrix.Nodes.Clear();
            IRole role = null;
	        IProduct product = null;
	        ICustomer customer = null;
	        IBGNumber bgNumber = null;
            TreeNode tnRoot, tnProduct;
            TreeNode tnSBCompany = null;
            TreeNode tnCustomer, tnBGNumber;
            // Captions are fetched once here instead of once per node.
            string roleText = m_ResourceManager.GetString( "role" );
            string productText = m_ResourceManager.GetString( "product" );
            string sbText;
            string custNoText = m_ResourceManager.GetString( "custNr" );
            string bgNoText = m_ResourceManager.GetString( "bgnr" );
            string companyText = m_ResourceManager.GetString( "company" );
            string hclText = m_ResourceManager.GetString( "hclnr" );
            string defaultText = m_ResourceManager.GetString( "default" );
            sbText = m_ResourceManager.GetString( "servicebureau" );
            string beuText = m_ResourceManager.GetString( "servicebureauattest" );

            for( int i = 0; i < userRights.Roles.Length; i++ )
		    {
			    // "ROLL" (s, u eller d)
			    role = (IRole) userRights.Roles[i];
                // Each role becomes a top-level node, e.g. the role caption, ": ", then the
                // translated id.
                tnRoot = new TreeNode( roleText + ": " + TranslateRole( role.Id ) );
                tnRoot.Expand();
                tvAuthMatrix.Nodes.Add( tnRoot );

			    for( int j = 0; j < role.Products.Length; j++ )
			    {
				    // "PRODUKT"
				    product = (IProduct) role.Products[j];
                    tnProduct = new TreeNode( productText + ": " + product.Name );
                    tnRoot.Nodes.Add( tnProduct );

                    // Reset for each product, so a bureau node is never reused across two
                    // products.
                    tnSBCompany = null;
				    for( int k = 0; k < product.Customers.Length; k++ )
				    {
					    // "KUNDNR"
					    customer = (ICustomer) product.Customers[k];
                        
                        // KUND I SERVICEBUREAURELATION
					    // The customer id isn't the same as the customer info if it's a servicebureau customer
                        if( customer.ID != customer.Info )
                        {
                            // If we're not on the right customer level
                            if( tnSBCompany == null || tnSBCompany.Text != sbText + ": " + customer.ID )
                            {
                                // A new bureau node starts whenever the current one is not this
                                // customer's ID. Customers are therefore grouped only when
                                // consecutive: IDs A, B, A give three bureau nodes.
                                tnSBCompany = new TreeNode( sbText + ": " + customer.ID );
                                // The bureau node sits directly under the product, in place of a
                                // customer node.
                                tnProduct.Nodes.Add( tnSBCompany );
                            }
                        
                            // For a bureau customer, the shown customer number is Info, not ID,
                            // and the node nests one level deeper than a plain customer.
                            tnCustomer = new TreeNode( custNoText + ": " + customer.Info );
                            tnSBCompany.Nodes.Add( tnCustomer );
                        }
                        // VANLIG KUND
                        else
                        {
                            // A plain customer has matching ID and Info, so ID is shown directly
                            // under the product.
                            tnCustomer = new TreeNode( custNoText + ": " + customer.ID );
                            tnProduct.Nodes.Add( tnCustomer );
                        }

					    // tnCustomer refers to whichever branch was just built, so BG numbers land
					    // under the customer in both layouts.
					    for( int l = 0; l < customer.BGNumbers.Length; l++ )
					    {
						    // "BGNUMMER"
						    bgNumber = (IBGNumber) customer.BGNumbers[l];
                            // Each BG number node gets company name, HCL number and default flag
                            // as child rows, in that order.
                            tnBGNumber = new TreeNode( bgNoText + ": " + bgNumber.ID );
                            tnCustomer.Nodes.Add( tnBGNumber );
                            tnBGNumber.Nodes.Add( new TreeNode( companyText + ": " + bgNumber.Name ) );
                            tnBGNumber.Nodes.Add( new TreeNode( hclText + ": " + bgNumber.HCLNR ) );
                            // The Yes/No text here is fixed Swedish and does not come from the
                            // resources.
                            tnBGNumber.Nodes.Add( new TreeNode( defaultText + ": " + (bgNumber.IsDefault ? "Ja" : "Nej") ) );

                            // Only a service bureau customer's numbers get the attest line.
                            if( customer.ID != customer.Info )
                            {
                                // Reuses the same ID/Info test as above, so the attest row appears
                                // exactly on BG numbers that sit under a bureau node.
                                if( bgNumber.IsServiceBureauAttest )
                                    tnBGNumber.Nodes.Add( new TreeNode( beuText + ": Ja" ) );
                                else
                                    tnBGNumber.Nodes.Add( new TreeNode( beuText + ": Nej" ) );
                            }
					    }
				    }
			    }
		    }
            // Resumes painting, so the finished tree is drawn in a single pass.
            tvAuthMatrix.EndUpdate();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on explicit disposal, not on the finalizer path.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPresentationGUI));
            this.lblName = new System.Windows.Forms.Label();
            this.lblPersNr = new System.Windows.Forms.Label();
            this.tvAuthMatrix = new System.Windows.Forms.TreeView();
            this.lblNameDesc = new System.Windows.Forms.Label();
            this.lblPersNrDesc = new System.Windows.Forms.Label();
            this.gbAuthMatrix = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.gbPersonalInfo = new System.Windows.Forms.GroupBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.gbAuthMatrix.SuspendLayout();
            this.gbPersonalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point( 128, 24 );
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size( 168, 23 );
            this.lblName.TabIndex = 0;
            this.lblName.Text = "lblName";
            // 
            // lblPersNr
            // 
            this.lblPersNr.Location = new System.Drawing.Point( 128, 48 );
            this.lblPersNr.Name = "lblPersNr";
            this.lblPersNr.Size = new System.Drawing.Size( 168, 23 );
            this.lblPersNr.TabIndex = 1;
            this.lblPersNr.Text = "lblPersNr";
            // 
            // tvAuthMatrix
            // 
            this.tvAuthMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tvAuthMatrix.Location = new System.Drawing.Point( 8, 24 );
            this.tvAuthMatrix.Name = "tvAuthMatrix";
            this.tvAuthMatrix.Size = new System.Drawing.Size( 352, 262 );
            this.tvAuthMatrix.TabIndex = 2;
            // 
            // lblNameDesc
            // 
            this.lblNameDesc.Location = new System.Drawing.Point( 16, 24 );
            this.lblNameDesc.Name = "lblNameDesc";
            this.lblNameDesc.Size = new System.Drawing.Size( 112, 23 );
            this.lblNameDesc.TabIndex = 3;
            this.lblNameDesc.Text = "Namn";
            // 
            // lblPersNrDesc
            // 
            this.lblPersNrDesc.Location = new System.Drawing.Point( 16, 48 );
            this.lblPersNrDesc.Name = "lblPersNrDesc";
            this.lblPersNrDesc.Size = new System.Drawing.Size( 112, 23 );
            this.lblPersNrDesc.TabIndex = 4;
            this.lblPersNrDesc.Text = "Personnummer";
            // 
            // gbAuthMatrix
            // 
            this.gbAuthMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAuthMatrix.Controls.Add( this.tvAuthMatrix );
            this.gbAuthMatrix.Location = new System.Drawing.Point( 16, 124 );
            this.gbAuthMatrix.Name = "gbAuthMatrix";
            this.gbAuthMatrix.Size = new System.Drawing.Size( 368, 294 );
            this.gbAuthMatrix.TabIndex = 6;
            this.gbAuthMatrix.TabStop = false;
            this.gbAuthMatrix.Text = "Behörigheter";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point( 304, 424 );
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size( 75, 23 );
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Stäng";
            this.btnClose.Click += new System.EventHandler( this.btnClose_Click );
            // 
            // gbPersonalInfo
            // 
            this.gbPersonalInfo.Controls.Add( this.pictureBox );
            this.gbPersonalInfo.Controls.Add( this.lblPersNrDesc );
            this.gbPersonalInfo.Controls.Add( this.lblPersNr );
            this.gbPersonalInfo.Controls.Add( this.lblNameDesc );
            this.gbPersonalInfo.Controls.Add( this.lblName );
            this.gbPersonalInfo.Location = new System.Drawing.Point( 16, 24 );
            this.gbPersonalInfo.Name = "gbPersonalInfo";
            this.gbPersonalInfo.Size = new System.Drawing.Size( 368, 94 );
            this.gbPersonalInfo.TabIndex = 8;
            this.gbPersonalInfo.TabStop = false;
            this.gbPersonalInfo.Text = "Personliga uppgifter";
            // 
            // pictureBox
            // 
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject( "pictureBox.Image" )));
            this.pictureBox.Location = new System.Drawing.Point( 304, 24 );
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size( 56, 58 );
            this.pictureBox.TabIndex = 11;
            this.pictureBox.TabStop = false;
            // 
            // UserPresentationGUI
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size( 400, 462 );
            this.Controls.Add( this.gbPersonalInfo );
            this.Controls.Add( this.btnClose );
            this.Controls.Add( this.gbAuthMatrix );
            this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
            this.Name = "UserPresentationGUI";
            this.Text = "Behörigheter";
            this.gbAuthMatrix.ResumeLayout( false );
            this.gbPersonalInfo.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout( false );

        }
        #endregion

        #region Event handling
        private void btnClose_Click( object sender, EventArgs e )
        {
            // A form shown with ShowDialog is hidden by Close, not disposed, so the same instance
            // can be shown again.
            this.Close();
        }
        #endregion
    }
}
