// Stand-in for the ad SDK's manager, which is not rebuilt here: it answers as a network with a
// video ready.
public class GameSDKManager
{
    public static GameSDKManager share = new GameSDKManager();

    public bool HasVideo()
    {
        return true;
    }
}
