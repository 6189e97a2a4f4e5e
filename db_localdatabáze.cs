namespace BP_IS
{
    /// <summary>
    /// The name that the part 002 files give the program's DataSet; it is db_localdabáze itself.
    /// </summary>
    public class db_localdatabáze : db_localdabáze
    {
    }
}
