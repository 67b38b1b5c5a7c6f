/// <summary>
/// Shared configs that are plain objects rather than assets.
/// </summary>
public static class ConfigData
{
    public static EnemyConfig enemyConfig = new EnemyConfig();
}
