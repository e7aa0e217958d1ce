/// <summary>
/// Plain data holder for an icon entry: an id, an unlock id, a title and a level, each behind a
/// read-write property with no checks.
/// </summary>
public class IconDto
{
    private int id;

    private int unlock_id;

    private string title;

    private int level;

    public int Id { get => id; set => id = value; }
    public int UnlockId { get => unlock_id; set => unlock_id = value; }
    public string Title { get => title; set => title = value; }
    public int Level { get => level; set => level = value; }
}
