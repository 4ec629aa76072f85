using System.Text;

/// <summary>
/// One StringBuilder reused for the short strings the UI builds (labels, asset paths). Require
/// hands it out emptied, with the given parts appended, so a string must be taken with ToString
/// before the next Require.
/// </summary>
public class StringBuilderManager : Singleton<StringBuilderManager>
{
    private StringBuilder mBuilder = new StringBuilder();

    public StringBuilder Require(params object[] parts)
    {
        mBuilder.Length = 0;
        for (int i = 0; i < parts.Length; i++)
        {
            mBuilder.Append(parts[i]);
        }
        return mBuilder;
    }

    public string Append(params object[] parts)
    {
        return Require(parts).ToString();
    }
}
