/// <summary>
/// Starts a scene through the example's runner on a fresh engine and game state, as the program
/// starts it, and drives it with the example's commands.
/// </summary>
static class Play
{
    public static void Start(string sceneName)
    {
        TestWorld.Reset();
        Runner.Start(sceneName);
    }

    public static string Do(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
        {
            printed += Runner.Do(command);
        }
        return printed;
    }

    public static string Screen()
    {
        return Runner.Do("show");
    }
}
