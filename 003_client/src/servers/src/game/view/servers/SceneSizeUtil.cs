/*
 * Reports the screen size from WebDataModel as a Point, substituting 1000 by 600 when either
 * dimension is zero or negative.
 */
using UnityEngine;
using game.model.webdata;
using game.util;

namespace game.view.servers
{
    public class SceneSizeUtil
    {
        public static Point getSceneWidthAndHeight()
        {
            Point p = new Point();

            p.x = WebDataModel.SCREEN_WIDTH;
            p.y = WebDataModel.SCREEN_HEIGHT;

            // Both values are replaced together: a width of 1280 with a height of 0 yields 1000 by
            // 600.
            if (p.x <= 0 || p.y <= 0)
            {
                p.x = 1000;
                p.y = 600;
            }

            return p;
        }
    }
}
