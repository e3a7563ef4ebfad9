using System;
using System.Runtime.InteropServices;

using PageroBgLinkAPI.UserRights;

namespace GardeVex
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this class only through
    /// IUserRightsPresentation.
    /// </summary>
    [Guid("68E20E5A-BF3F-402C-AE39-A746A3AEDDAD")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UserRightsPresentation : IUserRightsPresentation
    {
        #region Member variables
        private UserPresentationGUI presentationGUI;
        #endregion Member variables

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public UserRightsPresentation()
        {
            // One form per object, created here so Init can fill it before View shows it.
            presentationGUI = new UserPresentationGUI();
        }
        #endregion Constructors

        #region Interface members
        /// <summary>
        /// Method for viewing the GUI
        /// </summary>
        public void View()
        {
            // Modal: returns only after the dialog closes. A form shown with ShowDialog is not
            // disposed on Close, so View can run again.
            presentationGUI.ShowDialog();
        }

        /// <summary>
        /// Method for initializing the GUI
        /// </summary>
        /// <param name="userRights">
        /// IUserRights representing the user rights of the logged in user
        /// </param>
        public void Init( IUserRights userRights )
        {
            // Call before View, or the dialog shows its designer default texts.
            presentationGUI.Init( userRights );
        }
        #endregion
    }
}
