/*
 * Asks for Android runtime permissions that are not yet granted, with an optional explanation
 * dialog first. RequestPermission collects the missing permissions through AddPermission. It joins
 * the messages of those permissions the system says need a rationale. It then either shows an OK
 * dialog that requests the permissions once dismissed, or requests them at once. The answer
 * arrives later through the activity's permission result callback, carrying the given request
 * code.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.HelperGeneral
{
    public class PermissionRequestHelper
    {
        private readonly Activity activity;

        public PermissionRequestHelper(Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Request permissions and show dialogs if necessary
        /// </summary>
        /// <param name="permissionsAndRationalMessageList">pair of permission and optional text message shown in dialog before its shown (one before each permission which is going to be requested)</param>
        public bool RequestPermission(int requestCode, List<string[]> permissionsAndRationalMessageList)
        {
            // Before Marshmallow permissions are granted at install time, so true is returned
            // without checking.
            if (VersionHelper.CheckSystemVersion(BuildVersionCodes.M))
            {
                var messages = new List<string>();
                var permissionsList = new List<string>();
                //prepare messages for each permission in pair
                for (var i = 0; i < permissionsAndRationalMessageList.Count; i++)
                {
                    var permissionRationalMessagePair = permissionsAndRationalMessageList[i];
                    string permissionMessage_Permission = permissionRationalMessagePair[0];
                    // Each entry must hold at least two items, permission first and message
                    // second; a shorter array throws.
                    string permissionMessage_Message = permissionRationalMessagePair[1];

                    if (AddPermission(permissionsList, permissionMessage_Permission)) {
                        messages.Add(permissionMessage_Message);
                    }
                }

                if (permissionsList.Count > 0)
                {
                    // Messages are joined with ". " and end with "."; for example, messages "A"
                    // and "B" give "A. B.".
                    if (messages.Count > 0) {
                        var message = messages[0];
                        for (var i = 1; i < messages.Count; i++)
                        {
                            message += ". " + messages[i];
                        }
                        message += ".";
                        AlertHelper.ShowOkDialog(activity, StringResource.permission_request, message, () =>
                        {
                            ActivityCompat.RequestPermissions(activity, permissionsList.ToArray(), requestCode);
                        });
                    }
                    else {
                        ActivityCompat.RequestPermissions(activity, permissionsList.ToArray(), requestCode);
                    }
                    // False means a request was started and the answer is not known yet; true
                    // means every listed permission was already granted.
                    return false;
                }
                else {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Adds the permission to the list when it is not granted. Returns true only when the
        /// system also asks for a rationale, so a message is kept only for those permissions.
        /// </summary>
        private bool AddPermission(List<string> permissionsList, string permission)
        {
            if (!IsPermissionGranted(activity, permission))
            {
                permissionsList.Add(permission);
                if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, permission))
                    return true;
            }

            return false;
        }

        public static bool IsPermissionGranted(Activity activity, string permission)
        {
            return ContextCompat.CheckSelfPermission(activity, permission) == Android.Content.PM.Permission.Granted;
        }

        /// <summary>
        /// True if at least one permission is granted; an empty list gives false.
        /// </summary>
        public static bool AnyPermissionGranted(Activity activity,  List<string> permissions)
        {
            return permissions.Any(x=> ContextCompat.CheckSelfPermission(activity, x) == Android.Content.PM.Permission.Granted);
        }

    }
}
