/*
 * Holds the settings for one output channel: the servo or gear channel it drives, its direction,
 * type, display name, travel endpoints, timed-action window and current limits. The constructor
 * sets its defaults through the public properties, so the endpoint cap applies to them as well.
 * Setting ServoType resets both endpoints and clears the channel assignments, so the type has to
 * be set before channels and endpoints or those values are lost. Only the two endpoint setters
 * change what they are given; every other property stores its value unchanged.
 */
namespace RALRIRO
{
    public class Servo
    {

        public enum ServoChnl
        {
            CH1,
            CH2,
            CH3,
            CH4,
            CH5,
            CH6,
            /// <summary>
            /// 255 sits well outside CH1 to CH6 (0 to 5), so it can't be mistaken for a real
            /// channel.
            /// </summary>
            NONE = 255
        }
        public enum GearChnl
        {
            /// <summary>
            /// The gear values start at 15, so no gear channel shares a number with any servo
            /// channel (0 to 5) or with the servo NONE (255).
            /// </summary>
            NONE = 15,
            GCH1 = 16,
            GCH2 = 17,
            GCH3 = 18,
            GCH4 = 19
        }

        public enum ServoDir
        {
            FORWARD,
            REVERSE
        }

        public enum ServoTp
        {
            SERVO,
            ACTUATOR,
            GEAR
        }

        private int iTravelEndPointPos = 0;
        private int iTravelEndPointNeg = 0;
        private int iTimedActionStart = 0;
        private int iTimedActionStop = 0;
        /// <summary>
        /// The constructor doesn't set this one, so it stays 0 until a caller assigns it.
        /// </summary>
        private int iTravelTimeMax = 0;
        private int iMaxCurrent = 0;
        private int motor_trip_current = 0;
        
        /// <summary>
        /// This is static, so a change affects the clamping in every instance, but only for later
        /// assignments; endpoints already stored are not re-clamped.
        /// </summary>
        public static int max_endpoint = 110;

        private string sChannelName = null;
        private ServoDir sdServoDirection;
        private ServoChnl scServoChannel;
        private ServoTp stServoType;
        private GearChnl gcGearChannel;

        public Servo() 
        {
            GearChannel = GearChnl.NONE;
            ServoChannel = ServoChnl.NONE;
            sdServoDirection = ServoDir.FORWARD;
            // This writes the field directly rather than going through ServoType, so that setter's
            // reset to 100 doesn't run and the 80 endpoints set below are the ones kept.
            stServoType = ServoTp.SERVO;
            sChannelName = "Not Set";

            TravelEndPointPositive = 80;
            TravelEndPointNegative = 80;
            TimedActionStart = 0;
            // Start and Stop are stored independently, and keeping them in order is left to
            // callers.
            TimedActionStop = 1000;

        }

        public int MotorTripCurrent
        {
            get { return motor_trip_current; }
            set { motor_trip_current = value; }
        }

        /// <summary>
        /// Any ServoTp value outside the three named members, such as an integer cast, falls to the
        /// default case and gives "None".
        /// </summary>
        private string GetServoType()
        {
            switch (stServoType)
            {
                case ServoTp.SERVO:
                    {
                        return "Servo";
                    }
                case ServoTp.ACTUATOR:
                    {
                        return "Actuator";
                    }
                case ServoTp.GEAR:
                    {
                        return "Gear";
                    }
                default: return "None";
                    
            }
        }

        public ServoTp ServoType
        {
            get { return stServoType; }
            set
            {
                stServoType = value;

                // GEAR and ACTUATOR ask for 150, which the endpoint setters cut to 110 while
                // max_endpoint keeps its default. SERVO clears only ServoChannel and leaves
                // GearChannel as it was. Any unnamed value matches no case and resets nothing.
                switch (stServoType)
                {
                    case ServoTp.SERVO:
                        {
                            TravelEndPointPositive = 100;
                            TravelEndPointNegative = 100;
                            ServoChannel = ServoChnl.NONE;
                            break;
                        }
                    case ServoTp.GEAR:
                        {
                            TravelEndPointPositive = 150;
                            TravelEndPointNegative = 150;
                            ServoChannel = ServoChnl.NONE;
                            GearChannel = GearChnl.NONE;
                            break;
                        }
                    case ServoTp.ACTUATOR:
                        {
                            TravelEndPointPositive = 150;
                            TravelEndPointNegative = 150;
                            ServoChannel = ServoChnl.NONE;
                            GearChannel = GearChnl.NONE;
                            break;
                        }

                }
                
            }
        }

        public ServoChnl ServoChannel
        {
            get { return scServoChannel; }
            set { scServoChannel = value; }
        }

        public GearChnl GearChannel
        {
            get { return gcGearChannel; }
            set { gcGearChannel = value; }
        }

        public string ChannelName
        {
            get { return sChannelName; }
            set { sChannelName = value; }
        }

        public ServoDir ServoDirection
        {
            get { return sdServoDirection; }
            set { sdServoDirection = value; }
        }

        public int TravelEndPointPositive
        {
            get { return iTravelEndPointPos; }
            set 
            {
                iTravelEndPointPos = value;
                // The cap works only upward: 120 is stored as 110, and a negative value is stored
                // as given.
                if(iTravelEndPointPos > max_endpoint)
                {
                    iTravelEndPointPos = max_endpoint;
                }

            }
        }

        public int TravelEndPointNegative
        {
            get { return iTravelEndPointNeg; }
            set 
            { 
                iTravelEndPointNeg = value;
                // This side is capped the same way as the positive side but on its own, so the two
                // endpoints can differ.
                if(iTravelEndPointNeg > max_endpoint)
                {
                    iTravelEndPointNeg = max_endpoint;
                }
            }
        }

        public int TimedActionStart
        {
            get { return iTimedActionStart; }
            set { iTimedActionStart = value; }
        }

        public int TravelTimeMax
        {
            get { return iTravelTimeMax; }
            set { iTravelTimeMax = value; }
        }

        public int TimedActionStop
        {
            get { return iTimedActionStop; }
            set { iTimedActionStop = value; }
        }

        public int MaxCurrent 
        {
            get { return iMaxCurrent; }
            set { iMaxCurrent = value; }
        }

    }
}
