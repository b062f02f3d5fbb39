namespace Ralsanex.Opm.AppSettings
{
    /// <summary>
    /// A named application setting.
    /// </summary>
    public class AppSetting
    {
        public string Id { get; set; }
    }

    public class AppSetting<T> : AppSetting
    {
        public T Value { get; set; }
    }
}
