namespace SOLVORO.Mobile.Core.Controls
{
    /// <summary>
    /// Font Awesome glyphs by name, for FontAwesomeLabel texts.
    /// </summary>
    public static class FontAwesomeIcon
    {
        /// <summary>
        /// These are const, so their values are compiled into the code that uses them. Changing one
        /// means rebuilding those callers too.
        /// </summary>
        public const string FABed = "\uf236";
        public const string FACircle = "\uf111";
        public const string FAClockO = "\uf017";
        public const string FAExclamationCircle = "\uf06a";
        public const string FAFilePdfO = "\uf1c1";
        public const string FAFolderOpen = "\uf07c";
        public const string FAMapMarkerAlt = "\uf3c5";
        public const string FAMoon = "\uf186";
        public const string FAQrcode = "\uf029";
        public const string FASignIn = "\uf2f6";
        public const string FASignOut = "\uf2f5";
        public const string FAStreaming = "\uf519";
        public const string FAUser = "\uf007";
        public const string FAUserPlus = "\uf234";
        public const string FAUsers = "\uf0c0";
        public const string FAWifi = "\uf1eb";
    }
}
