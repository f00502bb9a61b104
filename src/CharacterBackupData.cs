/// <summary>
/// One character of the server backup (user_role_log).
/// </summary>
public class CharacterBackupData : IBaseDataObject
{
    public int role_id { get; set; }

    public int role_level { get; set; }
}
