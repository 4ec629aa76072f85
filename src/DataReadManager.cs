using System.Text;

/// <summary>
/// Helpers for the values the DataConfig tables store.
/// </summary>
public class DataReadManager
{
    /// <summary>
    /// Text fields are stored as UTF-8 bytes.
    /// </summary>
    public static string BytesGetString(byte[] bytes)
    {
        if (bytes == null)
        {
            return string.Empty;
        }
        return Encoding.UTF8.GetString(bytes);
    }
}
