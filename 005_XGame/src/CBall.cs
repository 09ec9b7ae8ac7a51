/*
 * Adds rectangle-overlap collision to the bouncing ball. After a hit, the caller can use Turn to
 * reverse both axes and send the ball back the way it came.
 */
using Microsoft.Xna.Framework;

namespace XGame
{

    public class CBall : BBall
    {

        public CBall() : base() { }

        public CBall(int xx, int yy, int bb, int hh) : base(xx, yy, bb, hh) { }

        public bool Collision(CBall CC)
        {
            if (Figur.Intersects(CC.GetFigur())) return true;
            else return false;
        }

        public Rectangle GetFigur()
        {
            return Figur;
        }

        public void Turn()
        {
            xDiff = -xDiff;
            yDiff = -yDiff;
        }
    }
}
