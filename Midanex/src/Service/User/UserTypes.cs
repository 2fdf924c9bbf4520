/*
 * A user record from the user service: nsuk, username, full name and role.
 */
using System;

namespace Midanex.Service.User
{
    [Serializable]
    public class userLight
    {
        public int nsuk { get; set; }
        public string username { get; set; }
        public string fullName { get; set; }
        public string role { get; set; }
    }
}
