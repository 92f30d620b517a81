using FMODUnity;

/// <summary>
/// The game's global audio levels, each on its FMOD bus. Each keeps the value last set on it.
/// </summary>
public class AudioConstants
{
    public static AudioConstants instance = new AudioConstants();

    public Level SFXVolume = new Level("bus:/SFX");
    public Level MusicVolume = new Level("bus:/Music");

    public class Level
    {
        public string bus;
        public float value = 1f;

        public Level(string bus)
        {
            this.bus = bus;
        }

        public void setValue(float newValue)
        {
            value = newValue;
            RuntimeManager.GetBus(bus).setVolume(newValue);
        }
    }
}
