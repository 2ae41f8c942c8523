/*
 * Plain data classes holding two boolean flags per account, kept in one string-keyed dictionary.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GarneVex.Authentication
{
    public class TouchPurchaseMsgFlagsRoot
    {
        /// <summary>
        /// Stays null until assigned, since no initializer creates an empty dictionary.
        /// </summary>
        public Dictionary<string, TouchPurchaseMsgAccountFlags> accounts { get; set; }
    }

    public class TouchPurchaseMsgAccountFlags
    {
        public bool trialShown { get; set; }
        public bool nonMemberShown { get; set; }
    }
}
