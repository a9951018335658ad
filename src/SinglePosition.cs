/*
 * A mutable pair of float coordinates, x and y, set at construction.
 */
using Microsoft.Xna.Framework;

public class SinglePosition
{
    public float x;
    public float y;

    public SinglePosition( float pX , float pY)
    {
        x = pX;
        y = pY;
    }

    
//class
}
