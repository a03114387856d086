/*
 * Checks the Klotski scene. Each board tile must agree with numArr and numObjArr and show its
 * number's sprite at its grid place. Tiles 1 to 8 must appear once each, with the gap at (2, 0).
 * Each swipe's direction must be the last line printed to the captured console.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class KlotskiTests : GameTest
    {
        [Fact]
        public void BoardShowsTilesOneToEightWithTheGapAtTwoZero()
        {
            Load("Klotski");
            KlotskiMgr klotski = KlotskiMgr._Instance;
            Transform board = GameObject.Find("Board").transform;
            List<int> shown = new List<int>();
            for (int i = 0; i < board.childCount; i++)
            {
                NumObj tile = board.GetChild(i).GetComponent<NumObj>();
                int x = (int)tile.arrPosition.x;
                int y = (int)tile.arrPosition.y;
                Assert.Equal(klotski.numArr[x, y], tile.num);
                Assert.Same(klotski.numObjArr[x, y], tile.gameObject);
                Assert.Equal("Texture/NumBtnNum/" + tile.num, tile.img.sprite.name);
                // Cells are 180 apart from -360, so cell (2, 1) sits at (0, -180).
                Assert.Equal(new Vector3(x * 180 - 360, y * 180 - 360, 0), tile.transform.localPosition);
                shown.Add(tile.num);
            }
            Assert.Equal(Enumerable.Range(1, 8), shown.OrderBy(n => n));
            Assert.Equal(-1, klotski.numArr[2, 0]);
            Assert.Null(klotski.numObjArr[2, 0]);
        }

        /// <summary>
        /// Equal horizontal and vertical distances count as horizontal, and a swipe that does not
        /// move prints null.
        /// </summary>
        [Theory]
        [InlineData("swipe 0 0 100 10", "right")]
        [InlineData("swipe 0 0 -100 10", "left")]
        [InlineData("swipe 0 0 10 100", "up")]
        [InlineData("swipe 0 0 -10 -100", "down")]
        [InlineData("swipe 40 40 40 40", "null")]
        [InlineData("swipe 0 0 50 -50", "right")]
        public void SwipePrintsItsDirection(string swipe, string direction)
        {
            Load("Klotski");
            Run(swipe);
            Assert.Equal(direction, output.ToString().Trim().Split('\n').Last().Trim());
        }
    }
}
