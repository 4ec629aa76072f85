using System.Text;

/// <summary>
/// One StringBuilder reused for the short strings the UI builds (labels, asset paths). Require
/// hands it out emptied, so a string must be taken with ToString before the next Require.
/// </summary>
public class StringBuilderManager : Singleton<StringBuilderManager>
{
    private StringBuilder mBuilder = new StringBuilder();

    public StringBuilder Require()
    {
        mBuilder.Length = 0;
        return mBuilder;
    }

    public string Append(params object[] parts)
    {
        StringBuilder builder = Require();
        for (int i = 0; i < parts.Length; i++)
        {
            builder.Append(parts[i]);
        }
        return builder.ToString();
    }
}
