namespace Belvinix.Common.Data.Entities
{
    /// <summary>
    /// A setting stored in the database under its name; the server configuration is kept here as
    /// XML. Its table Settings is not part of Init_v2 (BelvinixDataAccess/Settings.sql creates it).
    /// </summary>
    public class Setting
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
