namespace GarneVex.Authentication
{
    /// <summary>
    /// Which purchase prompt FormTouchPurchaseMsg shows on a touch screen (CustomAuthority.ShowTouchPurchaseMsg).
    /// </summary>
    public enum TouchPurchaseMsgMode
    {
        /// <summary>The user has no membership (below the basic level).</summary>
        NonMember,
        /// <summary>The user's membership is a trial.</summary>
        TrialNotice
    }
}
