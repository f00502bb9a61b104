/// <summary>
/// Base of the records read from server replies through JSONReader.
/// </summary>
public class IBaseDataObject
{
}
