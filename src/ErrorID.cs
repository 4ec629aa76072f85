/// <summary>
/// Error code of the bag replies (u_errorcode); any other value is a server error shown with
/// GameUITools.GetErrorContent.
/// </summary>
public enum ErrorID
{
    Success = 0,
}

/// <summary>
/// Error code of the forge replies (u_errorcode).
/// </summary>
public enum ProtoErrorCode
{
    OP_DB_NO_ERROR = 0,
}
