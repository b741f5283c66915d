/*
 * Checks, for both Diamond and Square, that the direction at each point of the order points toward
 * the next point, with the last point leading back to the first.
 */
using UnityEngine;
using Xunit;

public class StrategyTests
{
    [Fact]
    public void EachDirectionLeadsToTheNextPointOfTheOrder()
    {
        // The 5-by-5 grid of the keys: "0" to "4" the top row, y up.
        foreach (Strategy strategy in new Strategy[] { new Diamond(), new Square() })
        {
            string[] order = strategy.getOrderPoint();
            for (int i = 0; i < order.Length; i++)
            {
                int from = int.Parse(order[i]), to = int.Parse(order[(i + 1) % order.Length]);
                // Column is n%5 and row is n/5, with dy flipped because rows count downward. From
                // "6" to "12": dx = 1, dy = -1.
                float dx = to % 5 - from % 5, dy = from / 5 - to / 5;
                Vector2 direction = strategy.getDirection(order[i]);
                // A zero cross product means parallel; the positive dot product below excludes the
                // opposite direction.
                Assert.Equal(0f, dx * direction.y - dy * direction.x);
                Assert.True(dx * direction.x + dy * direction.y > 0f);
            }
        }
    }
}
