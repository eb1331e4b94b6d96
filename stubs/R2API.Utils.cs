// Stand-in for R2API's attribute that names the submodules a plug-in needs.
using System;

namespace R2API.Utils
{
    [AttributeUsage(AttributeTargets.Class)]
    public class R2APISubmoduleDependency : Attribute
    {
        public R2APISubmoduleDependency(params string[] submodules)
        {
        }
    }
}
