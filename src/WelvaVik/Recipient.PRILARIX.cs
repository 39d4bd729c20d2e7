/*
 * Names a recipient of type user, group or neither. The constructor stores Name in upper case, so
 * a null name throws.
 */
using static PRILARIX.WelvaVik.Context;
using System;

namespace PRILARIX.WelvaVik
{
    public class Recipient
    {
        public enum RType { User, Group, None }
        public string Name;
        public string DisplayName;
        public RType Type;

        public Recipient(string aName, string aDisplayName, RType aType)
        {
            Name = aName.ToUpper();
            DisplayName = aDisplayName;
            Type = aType;
        }
    }
}
