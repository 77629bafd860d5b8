/*
 * Weather hooks; Init and FixedUpdate have no body.
 */
namespace GameFramework
{
    public class WeatherManager
    {
        public void Init()
        {
        }

        public void FixedUpdate()
        {
        }
    }
}
