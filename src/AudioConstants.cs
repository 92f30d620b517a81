/// <summary>
/// The game's global audio levels. Each keeps the value last set on it.
/// </summary>
public class AudioConstants
{
    public static AudioConstants instance = new AudioConstants();

    public Level SFXVolume = new Level();
    public Level MusicVolume = new Level();

    public class Level
    {
        public float value = 1f;

        public void setValue(float newValue)
        {
            value = newValue;
        }
    }
}
