// Plain stand-in for the game's BaseAI: a tame on a line that follows a target.
using System;

public class BaseAI
{
    public float Position;

    public void Follow(float target, float dt)
    {
        float d = target - Position;
        if (Math.Abs(d) > 3f)
        {
            Position += Math.Clamp(d - Math.Sign(d) * 3f, -dt, dt);
        }
    }
}
