public class LevelInfo
{
}
