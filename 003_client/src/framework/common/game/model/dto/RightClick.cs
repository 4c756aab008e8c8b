/*
 * Records one right-click position together with a finished flag. over starts false, and stop sets
 * it true with no way back. The coordinates never change after construction.
 */
using UnityEngine;
using PureMVC.Interfaces;

namespace game.model.dto
{
    /// <summary>
    /// 右键记录 MODEL
    /// </summary>
    public class RightClick
    {
        protected bool over;
        protected int vx;
        protected int vy;

        public RightClick(int vx, int vy)
        {
            this.vx = vx;
            this.vy = vy;
            over = false;
        }

        public bool isOver()
        {
            return over;
        }

        public void stop()
        {
            over = true;
        }

        public int getX()
        {
            return vx;
        }

        public int getY()
        {
            return vy;
        }
    }
}
