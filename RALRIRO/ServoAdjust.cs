namespace RALRIRO
{
    /// <summary>
    /// Help > Servo Adjustment: the guide to adjusting the servo end points, a blank placeholder
    /// picture like SetupOverview's, as the art is missing.
    /// </summary>
    public class ServoAdjust : SetupOverview
    {
        public ServoAdjust()
        {
            Text = "Servo Adjustment";
        }
    }
}
