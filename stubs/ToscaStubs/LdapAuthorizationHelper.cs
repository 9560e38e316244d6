// Stand-in for Sellevia.Common.Ldap, the library that finds the LDAP user of the running process.
// It answers the process user's name as the operating system knows it.
using System;

namespace Sellevia.Common.Ldap
{
    public static class LdapAuthorizationHelper
    {
        public static string GetLdapProcessUser()
        {
            return Environment.UserName;
        }
    }
}
