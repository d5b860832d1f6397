/// <summary>
/// The saved player profile: volumes, levels reached and stars per level.
/// </summary>
public abstract class BaseProfile
{
    public abstract float soundVolume { get; set; }
    public abstract float musicVolume { get; set; }
    public abstract int maxLevels { get; set; }
    public abstract int levels { get; set; }

    public abstract int getStars(int level);
    public abstract void setStars(int level, int stars);

    public abstract void save();
}
