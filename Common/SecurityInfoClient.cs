/*
 * Holds session values in static properties shared by every screen; until sign-in assigns them,
 * the ints read 0 and the strings null.
 */
namespace Common
{
    /// <summary>The signed-in user's session, filled by the shell at sign-in.</summary>
    public static class SecurityInfoClient
    {
        public static int UserId { get; set; }
        public static int DBId { get; set; }
        public static int OfficeId { get; set; }
        public static int StateId { get; set; }
        public static string StateEnglish { get; set; }
        public static string StateHindi { get; set; }
        public static string DateFormat { get; set; }
        public static string Webserver { get; set; }
    }
}
