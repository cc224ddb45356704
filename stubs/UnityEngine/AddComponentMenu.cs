// Stand-in for UnityEngine.AddComponentMenu: names a script in the editor's menu; nothing here reads it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
