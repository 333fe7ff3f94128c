/*
 * Runs the plug-in on a stub player at 10 HP for 120 half-second frames, seated through frame 80.
 */
#:project ../src/RegenWhileSitting.csproj
#:property PublishAot=false
using RegenWhileSitting;

new Plugin().Awake();
Console.WriteLine($"{Plugin.modName} {Plugin.modVersion}");
Player player = new Player { m_health = 10f, m_sitting = true };
for (int frame = 1; frame <= 120; frame++)
{
	player.m_sitting = frame <= 80;
	player.FixedUpdate(0.5f);
	if (frame % 20 == 0)
	{
		// Prints every 20 frames; frame / 2 gives seconds.
		Console.WriteLine($"{frame / 2} s, {(player.m_sitting ? "sitting" : "standing")}: {player.GetHealth():F3} HP");
	}
}
