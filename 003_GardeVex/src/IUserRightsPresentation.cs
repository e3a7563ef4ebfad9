/*
 * Contract with a fixed COM GUID: Init hands over a user's rights, View displays them.
 */
using PageroBgLinkAPI.UserRights;
using System;
using System.Runtime.InteropServices;

namespace GardeVex
{
    [Guid("9F41D266-00FF-4123-97CA-2A5B294F7F30")]
    public interface IUserRightsPresentation
    {
        void View();

        void Init(IUserRights userRights);
    }
}
