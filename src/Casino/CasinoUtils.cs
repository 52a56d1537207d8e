/*
 * Small numeric helpers for the table UI: a random signed offset, evenly spaced quick-raise
 * amounts, and a signal-strength fraction derived from ping time.
 */
namespace Casino
{
    public class CasinoUtils
    {
        public static float RandomAxis()
        {
            // With int arguments Range excludes the maximum, so the offset is a whole number from
            // 0 to 69, and the sign is chosen separately.
            float distance = UnityEngine.Random.Range(0, 70);
            int side = UnityEngine.Random.Range(0, 2);
            if (side == 0)
            {
                return distance;
            }
            else
            {
                return -distance;
            }
        }

        //minDistance de cua raise 1, raise 2
        public static int[] GenerateQuickRaise(int len, int minRaise, int maxRaise, int minDistance)
        {
            // Returns null when the span from minRaise to maxRaise cannot hold len steps of at
            // least minDistance each.
            if (maxRaise < (len - 1) * minDistance + minRaise)
            {
                return null;
            }

            int[] raises = new int[len];
            // With len 4, min 100 and max 1000, the step is 900 / 3 = 300, giving 100, 400, 700
            // and 1000. The last slot is set to maxRaise so integer rounding cannot leave it
            // short.
            int distance = (maxRaise - minRaise) / (len - 1);
            for (int i = 0; i < len; i++)
            {
                raises[i] = minRaise + i * distance;
            }

            raises[0] = minRaise;
            raises[len - 1] = maxRaise;

            return raises;
        }

        public static float GetSignalPercent(int pingTime)
        {
            // The first threshold the ping falls below sets the fraction, from 1.0 down to 0.2. A
            // ping at or above all five thresholds also gets 0.2.
            if (pingTime < VPConfigUtils.PING_CONSTANT[0])
            {
                return 1.0f;
            }

            if (pingTime < VPConfigUtils.PING_CONSTANT[1])
            {
                return 0.8f;
            }

            if (pingTime < VPConfigUtils.PING_CONSTANT[2])
            {
                return 0.6f;
            }

            if (pingTime < VPConfigUtils.PING_CONSTANT[3])
            {
                return 0.4f;
            }

            if (pingTime < VPConfigUtils.PING_CONSTANT[4])
            {
                return 0.2f;
            }

            return 0.2f;
        }
    }
}
