namespace IxlaVel.Gaming.CrossWord
{
    /// <summary>
    /// Android store state shared by the in-app screens.
    /// </summary>
    public static class InAppStoreKitAndroid
    {
        /// <summary>
        /// True while a restore of earlier purchases is asked for.
        /// </summary>
        public static bool isRestoreItem = false;
    }
}
