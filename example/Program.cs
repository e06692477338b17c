// Does the mod loader's part: loads the plug-in, then a tame at 0 follows a player at 20.
new FollowDistance.Plugin().Awake();
var tame = new BaseAI();
for (int i = 0; i < 30; i++)
{
    tame.Follow(20f, 1f);
}
System.Console.WriteLine($"The tame stopped {20f - tame.Position} from the player.");
