/// <summary>
/// A remote player's avatar: BotAnim's behaviour under the name the match code uses.
/// </summary>
public class AvatarAnim : BotAnim
{
}
