namespace RALRIRO {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.IO;

    /// <summary>
    /// DL5XX-Config
    /// </summary>
    public class ConfigDL5XX {

        public string config_file_name;

        // Master Configs
        public Servos servos;
        public Motors motors;
        public Controller controller;
        // Slave (Duplicate) Configs - Action List Init Master Config with these.
        public GearDoorSettings geardoorsettings;

        public Other other;

        private int hw_type;          // hardware type
        private int hw_serial;        // hardware serial number
        private int hw_major;         // hardware revision (to be multiplied by 10)
        private int hw_minor;         // hardware revision minor (will not be shown if 0)

        private int sw_major;         // firmware version 
        private int sw_minor;
        private string sw_release;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigDL5XX"/> class.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ConfigDL5XX() {
            // Every section is created here, so all the pass-through accessors can index into them
            // without null checks on a freshly built object.
            servos = new Servos();
            motors = new Motors();
            controller = new Controller();
            geardoorsettings = new GearDoorSettings();
            other = new Other();
            // The name starts as "default" without an extension, and SaveConfig replaces it with
            // the file name it writes.
            config_file_name = "default";
        }

        /// <summary>
        /// Gets the type of the HW.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public string GetHWType(int type) {

            // Besides returning the name, some cases raise CL_Upper on both extended settings of
            // all three motors. The raise stays after the call and no case lowers it again, so the
            // order of calls with different types matters.
            switch (type) {
                case 1: return "DL500";
                case 2: return "DL500";
                case 3:  // Up Higher Current Limit For 600
                    // CurrentLimitAmps clamps its reading to CL_Upper, so after this raise a
                    // stored value of 4.2 A reads back as 4.2 instead of the default ceiling of
                    // 3.3.
                    motors.Motor0.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5; motors.Motor1.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5; motors.Motor2.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5;
                    motors.Motor0.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5;motors.Motor1.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5; motors.Motor2.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5;
                        return "DL600";
                case 4:  // Up Higher Current Limit For 650
                    // Type 4 depends on hw_major, so HWMajor must be set before this is called.
                    // With hw_major 5 it returns before the current limits are touched, and the
                    // limits keep whatever values they already had.
                    if (hw_major == 5) {
                        return "DL550";
                    }
                    motors.Motor0.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5; motors.Motor1.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5; motors.Motor2.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.5;
                    motors.Motor0.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5; motors.Motor1.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5; motors.Motor2.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.5;
                        return "DL650";
                case 5:  // Up Higher Current Limit For 660
                    // This model gets a ceiling of 4.0 A, lower than the 4.5 A used for the two
                    // cases above.
                    motors.Motor0.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.0; motors.Motor1.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.0; motors.Motor2.GearSettings.ExtendedSettingsUp.CL_Upper = (decimal)4.0;
                    motors.Motor0.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.0; motors.Motor1.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.0; motors.Motor2.GearSettings.ExtendedSettingsDown.CL_Upper = (decimal)4.0;
                        return "DL660";
                // Unknown types return "NR" and leave the motor limits unchanged.
                default: return "NR";
            }
        }

        /// <summary>
        /// Gets the SW Version Building it from major and minor.
        /// </summary>
        /// <returns></returns>
        public string GetSW() {
            // The two numbers are joined as text with no separator, for example major 3 and minor
            // 12 give "312".
            return sw_major.ToString() + sw_minor.ToString();
        }

        #region SimpleGetters - Mainly For GCS

        //========= Basic Property Getters And Setters
        public int HWType { get { return this.hw_type; } set { this.hw_type = value; } }
        public int HWSerial { get { return this.hw_serial; } set { this.hw_serial = value; } }
        public int HWMajor { get { return this.hw_major; } set { this.hw_major = value; } }
        public int HWMinor { get { return this.hw_minor; } set { this.hw_minor = value; } }
        public int SWMajor { get { return this.sw_major; } set { this.sw_major = value; } }
        public int SWMinor { get { return this.sw_minor; } set { this.sw_minor = value; } }
        public string SWRelease { get { return this.sw_release; } set { this.sw_release = value; } }
        public Servos _Servos { get { return this.servos; } }
        public Motors _Motors { get { return this.motors; } }
        public Controller _Controller { get { return this.controller; } }
        public GearDoorSettings _GearDoorSettings { get { return this.geardoorsettings; } }
        public Other _Other { get { return this.other; } }

        public string ConfigFileName {
            get {
                return config_file_name;
            }
        }

        /// <summary>
        /// Gets the config file name without extension.
        /// </summary>
        /// <value>
        /// The name of the config file name no ext.
        /// </value>
        public string ConfigFileNameNoExt {
            get {
                // Both a null name and an empty name give an empty string, so callers never
                // receive null from this property.
                if (config_file_name != null) {
                    if (config_file_name != "") {
                        // Only the extension is dropped, so "plane.v2.cxo" gives "plane.v2" and
                        // ".cxo" gives an empty string.
                        return Path.GetFileNameWithoutExtension(config_file_name);
                    }
                    return "";
                }
                return "";
            }
        }

        //======================================
                [Browsable(false)]// So it does not show up in main gui view
        public decimal CL_Limit_low {
            // The lower bound is written to both the retract and the extend settings of all three
            // motors, so every gear_settings_ext ends up with the same floor.
            set {
                motors.Motor0.GearSettings.ExtendedSettingsUp.CL_Lower = value; motors.Motor1.GearSettings.ExtendedSettingsUp.CL_Lower = value; motors.Motor2.GearSettings.ExtendedSettingsUp.CL_Lower = value;
                motors.Motor0.GearSettings.ExtendedSettingsDown.CL_Lower = value; motors.Motor1.GearSettings.ExtendedSettingsDown.CL_Lower = value; motors.Motor2.GearSettings.ExtendedSettingsDown.CL_Lower = value;
            }
        }

        [Browsable(false)]// So it does not show up in main gui view
        public decimal CL_Limit_High {
            // The upper bound goes to all six extended settings in the same way as CL_Limit_low.
            // CurrentLimitAmps reads are clamped against this value at once.
            set {
                motors.Motor0.GearSettings.ExtendedSettingsUp.CL_Upper = value; motors.Motor1.GearSettings.ExtendedSettingsUp.CL_Upper = value; motors.Motor2.GearSettings.ExtendedSettingsUp.CL_Upper = value;
                motors.Motor0.GearSettings.ExtendedSettingsDown.CL_Upper = value; motors.Motor1.GearSettings.ExtendedSettingsDown.CL_Upper = value; motors.Motor2.GearSettings.ExtendedSettingsDown.CL_Upper = value;

            }
        }

        public byte S0Idx {
            get {
                // The Index values come from Servos.LoadDefaults (0 to 5), so the cast to byte
                // cannot lose bits unless Index is set outside that range.
                return (byte)servos.servos[0].Index;
            }
        }
        public byte S1Idx {
            get {
                return (byte)servos.servos[1].Index;
            }
        }
        public byte S2Idx {
            get {
                return (byte)servos.servos[2].Index;
            }
        }
        public byte S3Idx {
            get {
                return (byte)servos.servos[3].Index;
            }
        }
        public byte S4Idx {
            get {
                return (byte)servos.servos[4].Index;
            }
        }
        public byte S5Idx {
            get {
                return (byte)servos.servos[5].Index;
            }
        }

        //========= Servo Getters And Setters ============================
        public byte S0RD {
            get {
                // rDirection is the inverse of Direction: 1 gives 0, and any other value gives 1.
                return servos.servos[0].rDirection;
            }
        }
        public byte S1RD {
            get {
                return servos.servos[1].rDirection;
            }
        }
        public byte S2RD {
            get {
                return servos.servos[2].rDirection;
            }
        }
        public byte S3RD {
            get {
                return servos.servos[3].rDirection;
            }
        }
        public byte S4RD {
            get {
                return servos.servos[4].rDirection;
            }
        }
        public byte S5RD {
            get {
                return servos.servos[5].rDirection;
            }
        }

        /// <summary>
        /// Direction As Byte
        /// </summary>
        public byte S0D {
            get {
                // This is the raw stored byte. It is not normalised, so values other than 0 and 1
                // pass through as stored.
                return servos.servos[0].Direction;
            }
        }
        public byte S1D {
            get {
                return servos.servos[1].Direction;
            }
        }
        public byte S2D {
            get {
                return servos.servos[2].Direction;
            }
        }
        public byte S3D {
            get {
                return servos.servos[3].Direction;
            }
        }
        public byte S4D {
            get {
                return servos.servos[4].Direction;
            }
        }
        public byte S5D {
            get {
                return servos.servos[5].Direction;
            }
        }
        /// <summary>
        /// Direction as bool
        /// </summary>
        public bool S0bD {
            get {
                // Reading gives true for any nonzero Direction, and writing stores only 0 or 1.
                return servos.servos[0].bDirection;
            }
            set {
                servos.servos[0].bDirection = value;
            }
        }
        public bool S1bD {
            get {
                return servos.servos[1].bDirection;
            }
            set {
                servos.servos[1].bDirection = value;
            }
        }
        public bool S2bD {
            get {
                return servos.servos[2].bDirection;
            }
            set {
                servos.servos[2].bDirection = value;
            }
        }
        public bool S3bD {
            get {
                return servos.servos[3].bDirection;
            }
            set {
                servos.servos[3].bDirection = value;
            }
        }
        public bool S4bD {
            get {
                return servos.servos[4].bDirection;
            }
            set {
                servos.servos[4].bDirection = value;
            }
        }
        public bool S5bD {
            get {
                return servos.servos[5].bDirection;
            }
            set {
                servos.servos[5].bDirection = value;
            }
        }
        public byte S0O {
            get {
                // The Open setter caps the value at Servos.ENDPOINT_MAX (140), so a capped value
                // always fits in the byte.
                return (byte)servos.servos[0].Open;
            }
            set {
                servos.servos[0].Open = value;
            }
        }
        public byte S1O {
            get {
                return (byte)servos.servos[1].Open;
            }
            set {
                servos.servos[1].Open = value;
            }
        }
        public byte S2O {
            get {
                return (byte)servos.servos[2].Open;
            }
            set {
                servos.servos[2].Open = value;
            }
        }
        public byte S3O {
            get {
                return (byte)servos.servos[3].Open;
            }
            set {
                servos.servos[3].Open = value;
            }
        }
        public byte S4O {
            get {
                return (byte)servos.servos[4].Open;
            }
            set {
                servos.servos[4].Open = value;
            }
        }
        public byte S5O {
            get {
                return (byte)servos.servos[5].Open;
            }
            set {
                servos.servos[5].Open = value;
            }
        }
        public byte S0C {
            get {
                // Closed is capped at ENDPOINT_MAX like Open.
                return (byte)servos.servos[0].Closed;
            }
            set {
                servos.servos[0].Closed = value;
            }
        }
        public byte S1C {
            get {
                return (byte)servos.servos[1].Closed;
            }
            set {
                servos.servos[1].Closed = value;
            }
        }
        public byte S2C {
            get {
                return (byte)servos.servos[2].Closed;
            }
            set {
                servos.servos[2].Closed = value;
            }
        }
        public byte S3C {
            get {
                return (byte)servos.servos[3].Closed;
            }
            set {
                servos.servos[3].Closed = value;
            }
        }
        public byte S4C {
            get {
                return (byte)servos.servos[4].Closed;
            }
            set {
                servos.servos[4].Closed = value;
            }
        }
        public byte S5C {
            get {
                return (byte)servos.servos[5].Closed;
            }
            set {
                servos.servos[5].Closed = value;
            }
        }
        public int S0T() {
            // Runtime is held in seconds and is returned in milliseconds, truncated toward zero,
            // for example 0.2 gives 200 and 3.0 gives 3000.
            return (int)(servos.servos[0].Runtime * 1000);
        }
        public int S1T() {
            return (int)(servos.servos[1].Runtime * 1000);
        }
        public int S2T() {
            return (int)(servos.servos[2].Runtime * 1000);
        }
        public int S3T() {
            return (int)(servos.servos[3].Runtime * 1000);
        }
        public int S4T() {
            return (int)(servos.servos[4].Runtime * 1000);
        }
        public int S5T() {
            return (int)(servos.servos[5].Runtime * 1000);
        }

        public byte S0N() {
            // NormalConfig is already a byte, so the cast does not change the value.
            return servos.servos[0].NormalConfig;
        }
        public byte S1N() {
            return servos.servos[1].NormalConfig;
        }
        public byte S2N() {
            return servos.servos[2].NormalConfig;
        }
        public byte S3N() {
            return servos.servos[3].NormalConfig;
        }
        public byte S4N() {
            return servos.servos[4].NormalConfig;
        }
        public byte S5N() {
            return servos.servos[5].NormalConfig;
        }
        #endregion SimpleGetters


        #region FileStuff
        //======= Configuration File Management

        public void SaveDefaultConfigFile(string path)
        {
            SaveConfig(path, "default.cxo");
        }

        public void SaveConfigFile(string path, string filename)
        {
            SaveConfig(path, filename);
        }

        private void SaveConfig(string path, string filename)
        {
            // XmlSerializer writes public fields and public read/write properties, so values kept
            // only in private fields reach the file through their properties, and get-only
            // properties such as _Servos or ConfigFileName are left out.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigDL5XX));
            FileStream fs = null;
            // The path is joined to the file name with no separator, so callers must pass a path
            // that already ends with one, for example "C:\cfg\" plus "a.cxo". FileMode.Create
            // empties an existing file before it is written.
            fs = File.Open(path + filename, FileMode.Create, FileAccess.Write);
            // An exception from opening or serializing propagates to the caller, and
            // config_file_name then keeps its previous value.
            xmlSerializer.Serialize(fs, this);
            fs.Close();

            // The name is recorded only after the file has been written, so ConfigFileName always
            // names the last file saved by this instance.
            config_file_name = filename;
        }

        /// <summary>
        /// Saves the default gear settings file.
        /// </summary>
        /// <param name="path">The path.</param>
        public void SaveDefaultGearSettingsFile(string path) {
            // Only motor 0's gear settings are written to this file. The path is joined with no
            // separator, and an existing file is replaced.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(gearsettings));
            FileStream fs = null;
            fs = File.Open(path + "default.gxs", FileMode.Create, FileAccess.Write);
            xmlSerializer.Serialize(fs, motors.motors[0].GearSettings);
            fs.Close();
        }

        /// <summary>
        /// Extracts gear profiles from current config
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public int ExtractGearProfiles(string path) {
            // Returns 0 when all three files are written and 1 when any step throws. Files written
            // before the failure remain on disk.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(gearsettings));
            FileStream fs = null;
            try {
                // An empty or null config name falls back to "controller", so the files are named
                // for example "controller-NG.gxs".
                string dummy = ConfigFileNameNoExt;
                if (dummy == "") {
                    dummy = "controller";
                }
                // The motors are written in index order 0, 1, 2 to the suffixes -NG, -MGL and
                // -MGR. Each write replaces a file of the same name.
                fs = File.Open(path + dummy + "-NG.gxs", FileMode.Create, FileAccess.Write);
                xmlSerializer.Serialize(fs, motors.motors[0].GearSettings);
                fs.Close();


                fs = File.Open(path + dummy + "-MGL.gxs", FileMode.Create, FileAccess.Write);
                xmlSerializer.Serialize(fs, motors.motors[1].GearSettings);
                fs.Close();

                fs = File.Open(path + dummy + "-MGR.gxs", FileMode.Create, FileAccess.Write);
                xmlSerializer.Serialize(fs, motors.motors[2].GearSettings);
                fs.Close();
                return 0;
            } catch (Exception) {
                return 1;
            }
          
        }

        #endregion FileStuff

        #region Servos

        public class geardoors {
            public const byte GEARDOWN_DOOR_OPEN = 0;
            public const byte GEARDOWN_DOOR_CLOSED = 1;

            public const byte GEARDOOR_NO_ACTION = 1;
            public const byte GEARDOOR_CUSTOM_ACTION = 4;

            public const bool DOOR_OPEN = false;
            public const bool DOOR_CLOSED = true;
        }

        /// <summary>
        /// Parallel Gear Control Sequencer Control
        /// </summary>
        public class stick {
            public byte stick_mode_initialized;
            public byte stick_mode_armed;
            public byte stick_mode_initial_count;
            public int servo_input;
            public byte seq_pos;
            public int stick_pos;
            public int stick_pos_last;

            /// <summary>
            /// Initializes a new instance of the <see cref="stick"/> class.
            /// </summary>
            public stick() {
                LoadDefaults();
            }

            public void LoadDefaults() {
            }
        }

        /// <summary>
        /// Action List Switching Class For Framerate Setup
        /// </summary>
        public class framerate {
            private bool active;           // is this frame rate active
            private byte high;             // High byte of framerate
            private byte low;              // Low byte of framerate

            public framerate() { }

            /// <summary>
            /// Used only by the subclass constructors to fix the two bytes. Every table entry
            /// starts inactive.
            /// </summary>
            public void framerate_init(bool a, byte b, byte c) {
                active = a;
                high = b;
                low = c;
            }

            /// <summary>
            /// Active Settings
            /// </summary>
            /// <value>
            /// <c>true</c> if active; otherwise, <c>false</c>.
            /// </value>
            public bool Active {
                get { return this.active; }
                set { this.active = value; }
            }

            public int GetFrameRate()
            {
                // The rate is two bytes read as one value: high 0x01 and low 0x2C give 256 + 44 =
                // 300. The result always lies between 0 and 65535.
                return ((high * 256) + low);
            }
        }

        /// <summary>
        /// FrameRate Settings Lookup Tables
        /// </summary>
        public class frm12 : framerate {
            public frm12() {
                framerate_init(false, 0xF8, 0x3C);
            }
        }
        public class frm15 : framerate {
            public frm15() {
                framerate_init(false, 0xF6, 0x12);
            }
        }
        public class frm18 : framerate {
            public frm18() {
                framerate_init(false, 0xF4, 0x50);
            }

        }
        public class frm21 : framerate {
            public frm21() {
                framerate_init(false, 0xf2, 0x50);
            }

        }
        public class frm25 : framerate {
            public frm25() {
                framerate_init(false, 0xef, 0xbe);
            }
        }
        public class frm35 : framerate {
            public frm35() {
                framerate_init(false, 0xe9, 0x64);
            }
        }

        /// <summary>
        /// Extra Servo Settings
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class extraservos {
            private byte rev;              // Direction
            private int travel_neg;        // Negative Travel (550-1450)
            private int travel_pos;        // Postitive Travel (550-1450)
            private int trim;              // Trim value
            private int trim_sign;         // Trim sign

            /// <summary>
            /// Initializes a new instance of the <see cref="extraservos"/> class.
            /// </summary>
            public extraservos() {
                LoadDefaults();
            }

            public void LoadDefaults() {
                // Both travels start at 80, the same figure as the servo endpoint default, with
                // trim at zero.
                Reverse = 0;
                PositiveTravel = 80;
                NegativeTravel = 80;
                Trim = 0;
                TrimSign = 0;
            }
            // Direction as bool
            public bool bReverse {
                get {
                    // Only a stored 1 reads as reversed. Writing stores only 0 or 1.
                    if (rev == 1) {
                        return true;
                    }
                    return false;
                }
                set {
                    if (value) {
                        rev = 1;
                    } else {
                        rev = 0;
                    }
                }
            }

            public byte Reverse {
                get {
                    return rev;
                }
                set {
                    rev = value;
                }
            }
            public int NegativeTravel {
                get {
                    return travel_neg;
                }
                set {
                    travel_neg = value;
                }
            }
            public int PositiveTravel {
                get {
                    return travel_pos;
                }
                set {
                    travel_pos = value;
                }
            }
            public int Trim {
                get {
                    return trim;
                }
                set {
                    trim = value;
                }
            }
            public int TrimSign {
                get {
                    return trim_sign;
                }
                set {
                    trim_sign = value;
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class nosegearservo : extraservos {
            public byte steering_enabled;  // Nose Gear Steering Enabled

            public nosegearservo() { }

            public override string ToString()
            {
                return "Nose Gear Servo";
            }

            /// <summary>
            /// SteeringEnabled
            /// </summary>

            public byte SteeringEnabled { get { return this.steering_enabled; } set { this.steering_enabled = value; } }
        }

        /// <summary>
        /// Rudder Servo Settings
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class rudderservo : extraservos {
            public const byte MODE_RUDDER = 0;
            public const byte MODE_GUGD = 1;

            private byte mode;            // Single / Gu/Gd Mode

            /// <summary>
            /// Initializes a new instance of the <see cref="rudderservo"/> class.
            /// </summary>
            public rudderservo() {
                // The base constructor has already run its own defaults, so this call repeats them
                // and adds the mode reset.
                LoadDefaults();
            }

            public override string ToString()
            {
                return "Rudder Servo";
            }

            public void LoadDefaults() {
                // Resets the shared servo fields first, then returns the mode to plain rudder.
                base.LoadDefaults();
                mode = MODE_RUDDER;
            }

            /// <summary>
            /// Sets or sets the rudder mode
            /// </summary>
            public byte Mode { get { return this.mode; } set { this.mode = value; } }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class gear_going_up : geardoors {

            private byte type;
            private byte g1d1;
            private byte g1d2;
            private byte g2d1;
            private byte g2d2;
            private byte g3d1;
            private byte g3d2;

            /// <summary>
            /// Initializes a new instance of the <see cref="gear_going_up"/> class.
            /// </summary>
            public gear_going_up() {
                LoadDefaults();
            }

            public override string ToString()
            {
                return "Gear Up Door Settings";
            }

            public void LoadDefaults() {
                // The door defaults are set through the bool properties, so every door starts as
                // GEARDOWN_DOOR_CLOSED (1) and the action type starts as no action.
                Type = GEARDOOR_NO_ACTION;
                bG1D1 = DOOR_CLOSED;
                bG1D2 = DOOR_CLOSED;  
                bG2D1 = DOOR_CLOSED;
                bG2D2 = DOOR_CLOSED;
                bG3D1 = DOOR_CLOSED;
                bG3D2 = DOOR_CLOSED;
            }

            public string GetDoorSetting(byte b) {
                switch (b) {
                    // Only 0 and 1 have names, and any other stored byte reads as "Invalid".
                    case GEARDOWN_DOOR_OPEN: return ((int)GEARDOWN_DOOR_OPEN).ToString() + "-Open";
                    case GEARDOWN_DOOR_CLOSED: return ((int)GEARDOWN_DOOR_CLOSED).ToString() + "-Closed";
                    default: return "Invalid";
                }
            }

            public byte Type {
                get { return this.type; }
                set { this.type = value; }
            }

            public bool bActionType {
                get {
                    // Only GEARDOOR_NO_ACTION reads as true. Writing false always stores
                    // GEARDOOR_CUSTOM_ACTION (4), never any other value.
                    if (type == GEARDOOR_NO_ACTION) {
                        return true;
                    }
                    return false;
                }
                set {
                    if (value) {
                        type = GEARDOOR_NO_ACTION;
                    } else {
                        type = GEARDOOR_CUSTOM_ACTION;
                    }
                }
            }
            public string ActionType {
                get {
                    switch (type) {
                        case GEARDOOR_NO_ACTION: return "1 (No Action)";
                        case GEARDOOR_CUSTOM_ACTION: return "4 (Custom Action)";
                        // Values other than 1 and 4 are shown with their number and a not-valid
                        // note rather than rejected.
                        default: return type.ToString() + "(Not Valid)";
                    }
                }
            }


            public byte G1D1
            {
                get { return this.g1d1; }
                set { this.g1d1 = value; }
            }
            public byte G1D2
            {
                get { return this.g1d2; }
                set { this.g1d2 = value; }
            }
            public byte G2D1
            {
                get { return this.g2d1; }
                set { this.g2d1 = value; }
            }
            public byte G2D2
            {
                get { return this.g2d2; }
                set { this.g2d2 = value; }
            }
            public byte G3D1
            {
                get { return this.g3d1; }
                set { this.g3d1 = value; }
            }
            public byte G3D2
            {
                get { return this.g3d2; }
                set { this.g3d2 = value; }
            }
            public string sG1D1 { get { return GetDoorSetting(g1d1); } }
            public string sG1D2 { get { return GetDoorSetting(g1d2); } }
            public string sG2D1 { get { return GetDoorSetting(g2d1); } }
            public string sG2D2 { get { return GetDoorSetting(g2d2); } }
            public string sG3D1 { get { return GetDoorSetting(g3d1); } }
            public string sG3D2 { get { return GetDoorSetting(g3d2); } }

            public bool bG1D1
            {
                get
                {
                    // Any nonzero door byte reads as closed. Writing stores only 0 or 1.
                    if (g1d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g1d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g1d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG1D2
            {
                get
                {
                    if (g1d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g1d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g1d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG2D1
            {
                get
                {
                    if (g2d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g2d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g2d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG2D2
            {
                get
                {
                    if (g2d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g2d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g2d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG3D1
            {
                get
                {
                    if (g3d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g3d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g3d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG3D2
            {
                get
                {
                    if (g3d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g3d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g3d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class gear_going_down : geardoors {

            private byte type;
            private byte g1d1;
            private byte g1d2;
            private byte g2d1;
            private byte g2d2;
            private byte g3d1;
            private byte g3d2;

            /// <summary>
            /// Initializes a new instance of the <see cref="gear_going_down"/> class.
            /// </summary>
            public gear_going_down() {
                LoadDefaults();
            }

            public override string ToString()
            {
                return "Gear Down Door Settings";
            }

            public void LoadDefaults() {
                Type = GEARDOOR_NO_ACTION;
                // The down defaults write the fields directly, with the same result as the
                // setters: every door closed and no action.
                g1d1 = GEARDOWN_DOOR_CLOSED;
                g1d2 = GEARDOWN_DOOR_CLOSED;
                g2d1 = GEARDOWN_DOOR_CLOSED;
                g2d2 = GEARDOWN_DOOR_CLOSED;
                g3d1 = GEARDOWN_DOOR_CLOSED;
                g3d2 = GEARDOWN_DOOR_CLOSED;

            }

            public string GetDoorSetting(byte b) {
                switch (b) {
                    case GEARDOWN_DOOR_OPEN: return ((int)GEARDOWN_DOOR_OPEN).ToString() + "-Open";
                    case GEARDOWN_DOOR_CLOSED: return ((int)GEARDOWN_DOOR_CLOSED).ToString() + "-Closed";
                    default: return "Invalid";
                }
            }

            public byte Type {
                get { return this.type; }
                set { this.type = value; }
            }

            public bool bActionType {
                get {
                    if (type == GEARDOOR_NO_ACTION) {
                        return true;
                    }
                    return false;
                }
                set {
                    if (value) {
                        type =  GEARDOOR_NO_ACTION;
                    } else {
                        type = GEARDOOR_CUSTOM_ACTION;
                    }
                }
            }
            public string ActionType {
                get {
                    switch (type) {
                        case GEARDOOR_NO_ACTION: return "1 (No Action)";
                        case GEARDOOR_CUSTOM_ACTION: return "4 (Custom Action)";
                        default: return type.ToString() + "(Not Valid)";
                    }
                }
            }


            public byte G1D1
            {
                get { return this.g1d1; }
                set { this.g1d1 = value; }
            }
            public byte G1D2
            {
                get { return this.g1d2; }
                set { this.g1d2 = value; }
            }
            public byte G2D1
            {
                get { return this.g2d1; }
                set { this.g2d1 = value; }
            }
            public byte G2D2
            {
                get { return this.g2d2; }
                set { this.g2d2 = value; }
            }
            public byte G3D1
            {
                get { return this.g3d1; }
                set { this.g3d1 = value; }
            }
            public byte G3D2
            {
                get { return this.g3d2; }
                set { this.g3d2 = value; }
            }
            public string sG1D1 { get { return GetDoorSetting(g1d1); } }
            public string sG1D2 { get { return GetDoorSetting(g1d2); } }
            public string sG2D1 { get { return GetDoorSetting(g2d1); } }
            public string sG2D2 { get { return GetDoorSetting(g2d2); } }
            public string sG3D1 { get { return GetDoorSetting(g3d1); } }
            public string sG3D2 { get { return GetDoorSetting(g3d2); } }

            public bool bG1D1
            {
                get
                {
                    if (g1d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g1d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g1d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG1D2
            {
                get
                {
                    if (g1d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g1d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g1d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG2D1
            {
                get
                {
                    if (g2d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g2d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g2d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG2D2
            {
                get
                {
                    if (g2d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g2d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g2d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG3D1
            {
                get
                {
                    if (g3d1 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g3d1 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g3d1 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
            public bool bG3D2
            {
                get
                {
                    if (g3d2 == GEARDOWN_DOOR_OPEN)
                    {
                        return false;
                    }
                    return true;
                }
                set
                {
                    if (value)
                    {
                        g3d2 = GEARDOWN_DOOR_CLOSED;
                    }
                    else
                    {
                        g3d2 = GEARDOWN_DOOR_OPEN;
                    }
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class gearsettings_ext {
            private string st;
            private int cl;           // Gear Current Cutoff Value - What Value To Use To Say That Gear Stopping Is Due To Full Extension
            private decimal cl_upper;
            private decimal cl_lower;
            private decimal cla;           // Gear Current Cutoff Value - What Value To Use To Say That Gear Stopping Is Due To Full Extension (in Amps)
            private int stop_before_reverse_timer;
            private byte untention_reverse_off_time;
            private byte untention_reverse_on_time;
            private byte reverse_run_pulses;

            /// <summary>
            /// Initializes a new instance of the <see cref="gearsettings_ext" /> class.
            /// </summary>
            public gearsettings_ext() {
                // The bounds are set before LoadDefaults so that reads of CurrentLimitAmps made
                // during or after initialisation already clamp against 0.1 to 3.3.
                cl_upper = (decimal)3.3;
                cl_lower = (decimal)0.1;
                LoadDefaults();
            }
            public gearsettings_ext(string s) {
                // st is returned by ToString and is the caption shown for this object. The
                // parameterless constructor leaves it null.
                st = s;
                cl_upper = (decimal)3.3;
                cl_lower = (decimal)0.1;
                LoadDefaults();
            }

            public override string ToString()
            {
                return st;
            }

            public void LoadDefaults() {
                CurrentLimitAmps = (decimal)1.2;
                StopBeforeReverseTimer = 100;
                UntentionReverseOffTime = 20;
                UntentionReverseOnTime = 30;
                ReverseRunPulses = 0;
            }

            /// <summary>
            /// Gets or sets the current limit value in AMPs
            /// </summary>
            /// <value>
            /// The current limit amps.
            /// </value>
            [Description("This is the current limit value used when determining when to stop the gear.\n\rThis value should be less than the stall current ( the current drawn when the motor is powered but not turning ) otherwise the gear may be damaged if it stuck during a cycle.\n\rRange is 0.1A to 4.0A for DL500/DL550\n\rRange is 0.1A to 5.0A for DL600/DL650"), DisplayName("Current Limit Value (in A)")]
            public decimal CurrentLimitAmps {
                get {
                    // The stored value is kept as entered, and only the reading is clamped into
                    // CL_Lower..CL_Upper, for example 4.2 reads as 3.3 with the default ceiling.
                    if (cla > cl_upper) {
                        return cl_upper;
                    } else if (cla < cl_lower) {
                        return cl_lower;
                    }
                    return cla;
                }
                // The setter does not clamp, so a changed CL_Upper or CL_Lower takes effect on the
                // next read without the value being re-entered.
                set { this.cla = value; }
            }

            /// <summary>
            /// Current Limit LoweLimit
            /// </summary>
            [Browsable(false)]
            public decimal CL_Lower {
                get { return this.cl_lower; }
                set { this.cl_lower = value; }
            }
            /// <summary>
            /// Current Limit UpperLimit
            /// </summary>
            [Browsable(false)]
            public decimal CL_Upper {
                get {return this.cl_upper;}
                set {this.cl_upper = value;}
            }

            /// <summary>
            /// Gets the current limit upper limit.
            /// </summary>
            /// <value>
            /// The current limit upper limit.
            /// </value>
            [Browsable(false)]
            public decimal CurrentlimitUpperLimit {
                get { return cl_upper; }
            }

            /// <summary>
            /// Gets the current limit lower limit.
            /// </summary>
            /// <value>
            /// The current limit lower limit.
            /// </value>
            [Browsable(false)]
            public decimal CurrentLimitLowerLimit {
                get { return cl_lower; }
            }

            /// <summary>
            /// Gets the current limit - is actually used in the PRM sequences
            /// </summary>
            /// <value>
            /// The current limit.
            /// </value>
            [Browsable(false)]
            public int CurrentLimit {
                get {
                    // CurrentLimit is worked out from the clamped reading, so the controller gets
                    // the value shown, in steps of 0.007 A truncated toward zero. The default 1.2 A
                    // gives 1.2 / 0.007 = 171.4, returned as 171.
                    cl = (int)((CurrentLimitAmps) / ((decimal)0.007));
                    return cl;
                }
            }

            /// <summary>
            /// Gets or sets the stop before reverse timer.
            /// </summary>
            /// <value>
            /// The stop before reverse timer.
            /// </value>
            [Description("Stop Before Reverse Time - this time is used as part of the reverse sequence (if used) to make sure the gear does not run into mechanical lock.\n\rThis is the time the controller will wait after the gear has reached maximum current (stopped).\n\rRange is 10 to 100 ( 10ms to 200ms )"), DisplayName("Stop Before Reverse Time (in ms)")]
            public int StopBeforeReverseTimer {
                get { return this.stop_before_reverse_timer; }
                set {
                    // The value is stored first and then pulled into the range 10..200, so 5
                    // becomes 10 and 500 becomes 200.
                    this.stop_before_reverse_timer = value;
                    if (stop_before_reverse_timer < 10) {
                        stop_before_reverse_timer = 10;
                    }
                    if (stop_before_reverse_timer > 200) {
                        stop_before_reverse_timer = 200;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the untention reverse off time.
            /// </summary>
            /// <value>
            /// The untention reverse off time.
            /// </value>
            [Description("The reverse cycle is a sequence of on/off pulses to reverse the motor slightly to avoid mechanical lock\n\rThis is the time of the off pulse.\n\rRange is 10 to 200 ( 10ms to 200ms )"), DisplayName("Reverse Off Time (in ms)")]
            public byte UntentionReverseOffTime {
                get { return this.untention_reverse_off_time; }
                set {
                    // The value is clamped into 10..200 after it is stored. A byte cannot exceed
                    // 255, so only the two limits apply.
                    this.untention_reverse_off_time = value;
                    if (untention_reverse_off_time < 10) {
                        untention_reverse_off_time = 10;
                    }
                    if (untention_reverse_off_time > 200) {
                        untention_reverse_off_time = 200;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the untention reverse on time.
            /// </summary>
            /// <value>
            /// The untention reverse on time.
            /// </value>
            [Description("The reverse cycle is a sequence of on/off pulses to reverse the motor slightly to avoid mechanical lock\n\rThis is the time of the on pulse.\n\rRange is 10 to 200 (10ms to 20ms"), DisplayName("Reverse On Time (in ms)")]
            public byte UntentionReverseOnTime {
                get { return this.untention_reverse_on_time; }
                set {
                    this.untention_reverse_on_time = value;
                    if (untention_reverse_on_time < 10) {
                        untention_reverse_on_time = 10;
                    }
                    if (untention_reverse_on_time > 200) {
                        untention_reverse_on_time = 200;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the reverse run pulses.
            /// </summary>
            /// <value>
            /// The reverse run pulses.
            /// </value>
            [Description("The reverse cycle is a sequence of on/off pulses to reverse the motor slightly to avoid mechanical lock\n\rThis is the number of pulses.\n\rRange is 0 ( off ) to 5"), DisplayName("Reverse Run Pulses")]
            public byte ReverseRunPulses {
                get { return this.reverse_run_pulses; }
                set {
                    this.reverse_run_pulses = value;
                    // Values above 5 are stored as 5.
                    if (reverse_run_pulses > 5) {
                        reverse_run_pulses = 5;
                    }
                    if (reverse_run_pulses < 0) {
                        reverse_run_pulses = 0;
                    }
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class gearsettings {
            private int runtime;          // Gear Retraction/Extension Run Time
            private int runtime_old;      // Gear Retraction/Extension Run Time
            private int wait_for_motor_to_start;
            private byte runtime_trigger_point;    // Minumum percentage of run time that must pass before current trigger allowed

            private gearsettings_ext up;  // 3.3 and up settings for going up...
            private gearsettings_ext down;// 3.3 and up settings for going down...

            public override string ToString()
            {
                return "Gear Settings Retracting";
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="gearsettings"/> class.
            /// </summary>
            public gearsettings() {
                // The captions given here are what a property grid shows for the two nested
                // objects.
                up = new gearsettings_ext("Retracting Settings");
                down = new gearsettings_ext("Extending Settings");
                LoadDefaults();
            }

            public gearsettings(decimal cl_l, decimal cl_h) {
                LoadDefaults();
            }

            public void LoadDefaults() {
                this.Runtime = 10000;
                this.RuntimeOld = 1000;
                this.WaitForMotorToStart = 250;
                this.RunTimeTriggerPoint = 8;
            }
            
            /// <summary>
            /// Gets or sets the runtime of the gear.
            /// </summary>
            /// <value>
            /// The runtime.
            /// </value>
            [Description("This is the time needed for the gear to retract or extend.\n\r You will have to add enoguh time to make sure the gear can still extend or retract under load (when it is slower )\n\rRange is 3000 to 20000 ( 3 seconds to 20 seconds )"), DisplayName("Gear RunTime (in ms)")]
            public int Runtime {
                get { return this.runtime; }
                set 
                { 
                    // The runtime is clamped into 3000..20000 ms, so 1000 becomes 3000 and the
                    // default 10000 is kept.
                    this.runtime = value;
                    if (runtime < 3000) {
                        runtime = 3000;
                    }
                    if (runtime > 20000) {
                        runtime = 20000;
                    }
                }
            }

            [Browsable(false)]
            public int RuntimeOld
            {
                get { return this.runtime_old; }
                set { this.runtime_old = value; }
            }

            /// <summary>
            /// Gets or sets the wait for motor start.
            /// </summary>
            /// <value>
            /// The wait for motor start.
            /// </value>
            [Description("This is the time needed for the gear motor to start turning and the current to fall below your maximum current.\n\rIf this time is to short it will look like the gear has reached the maximum current and will be stopped by the controller.\n\rTypical value for bigger gear is 250ms to 500ms\n\rRange is 100 to 1500 ( 1 second to 1.5 seconds )"), DisplayName("Wait For Motor To Start (in ms)")]
            public int WaitForMotorToStart {
                get { return this.wait_for_motor_to_start; }
                set { 
                    // The wait is clamped into 100..1500 ms after it is stored.
                    this.wait_for_motor_to_start = value;
                    if (wait_for_motor_to_start < 100) {
                        wait_for_motor_to_start = 100;
                    }
                    if (wait_for_motor_to_start > 1500) {
                        wait_for_motor_to_start = 1500;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the run time trigger point.
            /// </summary>
            /// <value>
            /// The RunTime Trigger Point.
            /// </value>
            [Description("This point is a value of 3 to 9 and is muliplied by 10 for a percentage value of 30% to 90%.\n\rThe controller uses this as a percentage of runtime\n\rIf the gear stops ( max current reached ) before this point, the controller asumes that the gear cycle did not complete and therefore the settings of the geardoors will apply.\n\rUse the motorcurrent graph to check your results"), DisplayName("RunTime Trigger Point")]
            public byte RunTimeTriggerPoint
            {
                get { return this.runtime_trigger_point; }
                set { 
                    // The trigger point is clamped into 5..9, so the default 8 is kept and 3
                    // becomes 5.
                    this.runtime_trigger_point = value;
                    if (runtime_trigger_point < 5) {
                        runtime_trigger_point = 5;
                    }
                    if (runtime_trigger_point > 9) {
                        runtime_trigger_point = 9;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the extended settings up.
            /// </summary>
            /// <value>
            /// The extended settings up.
            /// </value>
            public gearsettings_ext ExtendedSettingsUp {
                // Both extended settings are replaceable. Code that walks Motor0..2 to set limits,
                // such as CL_Limit_High, expects them to be non-null.
                get {  return this.up; }
                set { this.up = value; }
            }

            /// <summary>
            /// Gets or sets the extended settings down.
            /// </summary>
            /// <value>
            /// The extended settings down.
            /// </value>
            public gearsettings_ext ExtendedSettingsDown {
                get { return this.down; }
                set { this.down = value; }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class motor {
            private string description;
            private string filename;
            private byte index;

            private byte active;
            private byte direction;       // Startup direction of motor
            private byte rdirection;      // Sequencer direction of motor
            private byte type;            // Future selection for different style switching


            private byte seq_end;     // Call extended sequence at end of this sequence
            private int timer_start_of_sequence; // Timer start of sequence
            private int timer_end_of_sequence;   // Timer end of sequence
            private int sequence_lenght;  // Length of sequnece

            private int current_limit;    // Maximum current limit of this motor set when module reads it directly (5 Amps MAX)

            private int avg_current;      // Calculated average current value of the motor (do not change)

            private int opamp_offset;     // OP AMP offset of the current sense circuit (do not change)

            private int mfailstart;       // FailStart Selection

            private int motor_delay_startup;       // Motor Cycle Delay on Startup
            private int motor_delay_startup_down;       // Down Motor Cycle Delay on Startup

            private gearsettings gearsettings;

            private byte fail_reason_up;
            private byte fail_reason_down;

            public override string ToString()
            {
                // The caption comes from Index, so Index must be set before display. An index
                // outside 0..2 gives an empty caption.
                switch (index)
                {
                    case 0: return "Nose Gear Motor";
                    case 1: return "Main Gear Right Motor";
                    case 2: return "Main Gear Left Motor";
                    default: return "";
                }
            }

            public void LoadDefaults() {
                // A new motor is active with start direction 1. The remaining fields stay at zero
                // until they are set.
                Active = 1;
                Direction = 1;
            }

            /// <summary>
            /// Gets the index.
            /// </summary>
            /// <value>
            /// The index.
            /// </value>
            public byte Index {
                get { return this.index; }
                set { this.index = value; }
            }
            

            // Active as bool
            public bool bActive {
                get {
                    // Any nonzero stored value reads as active. Writing stores only 0 or 1.
                    if (active == 0) {
                        return false;
                    }
                    return true;
                }
                set {
                    if (value) {
                        active = 1;
                    } else {
                        active = 0;
                    }
                }
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="motor"/> class.
            /// </summary>
            public motor() {
                gearsettings = new gearsettings();
                filename = "";
                description = "";
                LoadDefaults();
            }

            /// <summary>
            /// Gets the fail reason from number.
            /// </summary>
            /// <param name="reason">The reason.</param>
            /// <returns></returns>
            public string GetFailReasonFromNumber(byte reason) {
                // Codes 2 to 9 have text, and anything else, including 0 and 1, reads as an
                // unknown code. Each text ends with the number in brackets.
                switch (reason) {
                    case 2: return "Start 2 current did not drop (" + reason.ToString() + ")";
                    case 3: return "Start 3 Abnormal high current (" + reason.ToString() + ")";
                    case 4: return "Start 3 Abnormal low running current - Warning only (" + reason.ToString() + ")";
                    case 5: return "Amp Out - Normal Run with limit reached (" + reason.ToString() + ")";
                    case 6: return "Amp Out - Short Run with limit reached (" + reason.ToString() + ")";
                    case 7: return "Amp Out - Timer exceeded (" + reason.ToString() + ")";
                    case 8: return "Amp Out - uk1 (" + reason.ToString() + ")";
                    case 9: return "Amp Out - uk2 (" + reason.ToString() + ")";
                default: return "Unknown Code (" + reason.ToString() + ")";
                }
            }

            /// <summary>
            /// Sets or gets the FailReasonUP value.
            /// </summary>
            /// <value>
            /// The fail reason up.
            /// </value>
            public byte FailReasonUp {
                get { return this.fail_reason_up; }
                set { this.fail_reason_up = value; }
            }
            /// <summary>
            /// Sets or gets the FailReasonDown value.
            /// </summary>
            /// <value>
            /// The fail reason down.
            /// </value>
            public byte FailReasonDown {
                get { return this.fail_reason_down; }
                set { this.fail_reason_down = value; }
            }

            /// <summary>
            /// Gets the s fail reason up.
            /// </summary>
            /// <value>
            /// The s fail reason up.
            /// </value>
            public string sFailReasonUp {
                get { return GetFailReasonFromNumber(FailReasonUp); }
            }

            /// <summary>
            /// Gets the s fail reason down.
            /// </summary>
            /// <value>
            /// The s fail reason down.
            /// </value>
            public string sFailReasonDown {
                get { return GetFailReasonFromNumber(FailReasonDown); }
            }

            /// <summary>
            /// Sets or Gets the FileName;
            /// </summary>
            /// <value>
            /// The name of the file.
            /// </value>
            public string FileName
            {
                get { return this.filename; }
                set { this.filename = value; }
            }

            /// <summary>
            /// Sets or gets the gear settings.
            /// </summary>
            /// <value>
            /// The gear settings.
            /// </value>
            public gearsettings GearSettings {
                get { return this.gearsettings; }
                set { this.gearsettings = value; }
            }


            /// <summary>
            /// Sets or Gets the Gear Description
            /// 
            /// </summary>
            /// <value>
            /// The description.
            /// </value>
            public string Description {
                get { return this.description; }
                set { this.description = value; }
            }

            /// <summary>
            /// Sets or sets the active setting - off means off...
            /// </summary>
            /// <value>
            /// The active.
            /// </value>
            public byte Active {
                get { return this.active; }
                set { this.active = value; }
            }

            /// <summary>
            /// Sets or sets the motor start  direction.
            /// </summary>
            /// <value>
            /// The direction.
            /// </value>
            public byte Direction {
                get { return this.direction; }
                set { this.direction = value; }
            }

            /// <summary>
            /// Sets or sets the motor sequence direction.
            /// </summary>
            /// <value>
            /// The r direction.
            /// </value>
            public byte RDirection {
                get { return this.rdirection; }
                set { this.rdirection = value; }
            }
            /// <summary>
            /// Sets or sets the motor type (for later use)
            /// </summary>
            /// <value>
            /// The type.
            /// </value>
            public byte Type {
                get { return this.type; }
                set { this.type = value; }
            }

            /// <summary>
            /// Gets or sets the failstart state.
            /// </summary>
            /// <value>
            /// The FailStart
            /// </value>
            public int FailStart
            {
                get { return this.mfailstart; }
                set { this.mfailstart = value; }
            }

            /// <summary>
            /// Gets or sets the sequence end type (do not set this via GUI)
            /// </summary>
            /// <value>
            /// The sequence end.
            /// </value>
            public byte SequenceEnd {
                get { return this.seq_end; }
                set { this.seq_end = value; }
            }

            /// <summary>
            /// Gets or sets the timer start of sequence. This is the hardwarde timer MSP430 2075 timer A counter that starts
            /// at mid point of sequence 
            /// </summary>
            /// <value>
            /// The timer start of sequence.
            /// </value>
            public int TimerStartOfSequence {
                get { return this.timer_start_of_sequence; }
                set { this.timer_start_of_sequence = value; }
            }
            /// <summary>
            /// Gets or sets the timer end of sequence. This is the hardwarde timer MSP430 2075 timer A counter that ends
            /// at mid point of sequence +Sequence length -1;
            /// </summary>
            /// <value>
            /// The timer end of sequence.
            /// </value>
            public int TimerEndOfSequence {
                get { return this.timer_end_of_sequence; }
                set { this.timer_end_of_sequence = value; }
            }
            /// <summary>
            /// Gets or sets the length of the sequence. Longer Length equals less current
            /// sequence120 length is 120
            /// sequence80 length is 80
            /// sequence60 length is 60
            /// sequence48 length is 48
            /// sequence2s are double the length of sequences above
            /// </summary>
            /// <value>
            /// The length of the sequence.
            /// </value>
            public int SequenceLength {
                get { return this.sequence_lenght; }
                set { this.sequence_lenght = value; }
            }
            /// <summary>
            /// Gets or sets the current limit.
            /// Form 3.1/3.2 we are using direct reading of the current limit via the current sense circuit. In that 
            /// we are able to detect 5 Amps max. So anything above 5 amp will stop gear motor immediately. Needed to
            /// keep the electronic from damage.
            /// for example: 5 AMPS = 255 , 1 amp = 51.
            /// </summary>
            /// <value>
            /// The current limit.
            /// </value>
            public int CurrentLimit {
                get { return this.current_limit; }
                set { this.current_limit = value; }
            }
            /// <summary>
            /// Gets or sets the average current. The rolling average is calculated by the controller MSP430 2075 
            /// processor every 10 milliseconds.
            /// </summary>
            /// <value>
            /// The average current.
            /// </value>
            public int AvgCurrent {
                get { return this.avg_current; }
                set { this.avg_current = value; }
            }
            /// <summary>
            /// Gets or sets the op amp offset. The set of current sense circuits are calibrated. Each current sense circuit
            /// contains a factory setting OP AMP. By setting the feeback resistor you calibrated the OP AMP.
            /// The commissioning siftware calibtration of the controller will read all the OP AMP setttings and saves it.
            /// </summary>
            /// <value>
            /// The op amp offset.
            /// </value>
            public int OpampOffset {
                get { return this.opamp_offset; }
                set { this.opamp_offset = value; }
            }

            /// <summary>
            /// Setting/Getting FailStart Count
            /// </summary>
            /// <value>
            /// The fail start count.
            /// </value>
            public int FailStartCount { get { return mfailstart; } }

            /// <summary>
            /// Gets or sets the start-up cycle delay.
            /// </summary>
            /// <value>
            /// The motor delay startup.
            /// </value>
            public int MotorDelayStartUp
            {
                get { return this.motor_delay_startup; }
                set
                {
                    // The value is clamped into 0..4000 before it is stored, so -5 becomes 0 and
                    // 5000 becomes 4000.
                    if (value > 4000) {
                        value = 4000;
                    }
                    if (value < 0) {
                        value = 0;
                    }
                    this.motor_delay_startup = value; 
                }
            }

            public int MotorDelayStartDown
            {
                get { return this.motor_delay_startup_down; }
                set
                {
                    // Same 0..4000 clamp as MotorDelayStartUp, applied to the down direction.
                    if (value > 4000) {
                        value = 4000;
                    }
                    if (value < 0) {
                        value = 0;
                    }
                    this.motor_delay_startup_down = value;
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class sequence {
            private byte active;          // is this sequence active
            private byte direction;       // direction of sequence
            private int timer_start_of_sequence; // timer for when sequence should start
            private int timer_end_of_sequence;   // timer for when sequence should end
            private int pos_max_pos;      // Max Motion (in 2ms) of the sequence
            private int pos_max_neg;      // Max Motion (in 2ms) of the sequence
            private double dpos_max_pos;     // Max Motion (from 0 .. -1.0) of the sequence
            private double dpos_max_neg;     // Max Motion (from 0 .. -1.0) of the sequence
            private double pos_max_neg_txval;  // (maximum position of steady state for sequence in TX units i.e.0..100)
            private double pos_max_pos_txval;  // (maximum position  od sequence in TX units i.e.0 .. 100)
            private double length;        // Length Of The Sequence - Use Same As Calling Shape For Sequnece;
            private double seq_delta;     // Beg to End Travel Required
            private double seq_start;     // Where sequence starts from -1.0 - +1.0

            public override string ToString()
            {
                return "Servo Sequence";
            }

            /// <summary>
            /// Sets or sets the active state. off means off!
            /// </summary>
            /// <value>
            /// The active.
            /// </value>
            public byte Active
            {
                get { return this.active; }
                set { this.active = value; }
            }

            /// <summary>
            /// Sets or sets the sequence applies to which direction.
            /// </summary>
            /// <value>
            /// The direction.
            /// </value>
            public byte Direction
            {
                get { return this.direction; }
                set { this.direction = value; }
            }

            /// <summary>
            /// Gets or sets the timer start of sequence.
            /// </summary>
            /// <value>
            /// The timer start of sequence.
            /// </value>
            public int TimerStartOfSequence
            {
                get { return this.timer_start_of_sequence; }
                set { this.timer_start_of_sequence = value; }
            }
            /// <summary>
            /// Gets or sets the timer end of sequence.
            /// </summary>
            /// <value>
            /// The timer end of sequence.
            /// </value>
            public int TimerEndOfSequence
            {
                get { return this.timer_end_of_sequence; }
                set { this.timer_end_of_sequence = value; }
            }

            /// <summary>
            /// Gets or sets the position max positive during sequence.
            /// </summary>
            /// <value>
            /// The position max pos.
            /// </value>
            public int PositionMaxPos
            {
                get { return this.pos_max_pos; }
                set { this.pos_max_pos = value; }
            }

            /// <summary>
            /// Gets or sets the position max negative during sequence.
            /// </summary>
            /// <value>
            /// The position max neg.
            /// </value>
            public int PositionMaxNeg
            {
                get { return this.pos_max_neg; }
                set { this.pos_max_neg = value; }
            }

            /// <summary>
            /// Gets or sets the maximum postive delta position during sequence.
            /// </summary>
            /// <value>
            /// The d position max pos.
            /// </value>
            public double dPositionMaxPos 
            {
                get { return this.dpos_max_pos; }
                set { this.dpos_max_pos = value; }
            }

            /// <summary>
            /// Gets or sets the maximum negative position during sequence.
            /// </summary>
            /// <value>
            /// The d position max neg.
            /// </value>
            public double dPositionMaxNeg {
                get { return this.dpos_max_neg; }
                set { this.dpos_max_neg = value; }
            }

            public double PositionMaxPosTx {
                get { return this.pos_max_pos_txval; }
                set { this.pos_max_pos_txval = value; }
            }
            public double PositionMaxNegTx {
                get { return this.pos_max_neg_txval; }
                set { this.pos_max_neg_txval = value; }
            }

            /// <summary>
            /// Gets or sets the length of the sequence.
            /// </summary>
            /// <value>
            /// The length of the sequence.
            /// </value>
            public double SequenceLength
            {
                get { return this.length; }
                set { this.length = value; }
            }

            /// <summary>
            /// Gets or sets the sequence delta.
            /// </summary>
            /// <value>
            /// The sequence delta.
            /// </value>
            public double SequenceDelta
            {
                get { return this.seq_delta; }
                set { this.seq_delta = value; }
            }

            /// <summary>
            /// Gets or sets the sequence start. (when shape begins)
            /// </summary>
            /// <value>
            /// The sequence start.
            /// </value>
            public double SequenceStart
            {
                get { return this.seq_start; }
                set { this.seq_start = value; }
            }
        }

        /// <summary>
        /// Servo Configuration (DL5XX)
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class servo {
            private byte normal_config;   // Which is open, closed  1= Open Reversed
            private int open;             // Runtime Value for Door Open
            private int closed;           // Runtime Value for Down Closed
            private byte direction;       // Direction (original design)
            private decimal runtime;      // Gear/Door runtime
            public sequence[] sequence;   // Servo sequences
            private int index;            // Indicates which servo

            public override string ToString() {
                return "Servo " ;

            }
            public void LoadDefaults() {
                this.Runtime = (decimal)0.2;
                this.Open = 80;
                this.Closed = 80;
                this.normal_config = 0;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="servo"/> class.
            /// </summary>
            public servo() {
                // Every servo always has two sequences, which Seq0 and Seq1 read without checks.
                sequence = new sequence[2];
                sequence[0] = new sequence();
                sequence[1] = new sequence();
                // LoadDefaults leaves Index and Direction untouched. Servos.LoadDefaults sets
                // Index.
                LoadDefaults();
            }

            public int Index {
                get { return this.index; }
                set { this.index = value; }
            }
            
            /// <summary>
            /// Gets or sets the runtime.
            /// </summary>
            /// <value>
            /// The runtime.
            /// </value>
            public decimal Runtime {
                get { return runtime; }
                set {
                    // The runtime is clamped into 0.20..3.0 s, so 0.1 becomes 0.20 and 5 becomes
                    // 3.0.
                    runtime = value;
                    if (runtime < Servos.ENDPOINT_RUNTIME_MIN) {
                        runtime = Servos.ENDPOINT_RUNTIME_MIN;
                    }
                    if (runtime > Servos.ENDPOINT_RUNTIME_MAX) {
                        runtime = Servos.ENDPOINT_RUNTIME_MAX;
                    }
                }
            }

            public byte Direction {
                get { return direction; }
                set { direction = value; }
            }

            /// <summary>
            /// Gets the direction from the sequence table
            /// </summary>
            /// <value>
            /// The direction of the servo in the sequence files
            /// </value>
            public byte rDirection {
                get {
                    // Only a Direction of 1 maps to 0. Every other value maps to 1.
                    if (direction == 1) {
                        return 0;
                    }
                    return 1;
                }
            }

            // Direction as bool
            public bool bDirection { 
                get { 
                    if (direction == 0) {
                        return false;
                    }  
                    return true;
                }
                set { 
                    if (value) {
                        direction = 1;
                    } else {
                        direction = 0;
                    }
                }
            }

            public byte NormalConfig {
                get { return this.normal_config; }
                set { this.normal_config = value; }
            }

            /// <summary>
            /// Gets or sets the open value.
            /// </summary>
            /// <value>
            /// The open.
            /// </value>
            public int Open {
                get { return this.open; }
                set { 
                    // Only the upper bound of 140 is enforced here.
                    this.open = value;
                    if (open > Servos.ENDPOINT_MAX) {
                        open = Servos.ENDPOINT_MAX;
                    }
                }
            }

            /// <summary>
            /// Gets or sets the closed value.
            /// </summary>
            /// <value>
            /// The closed.
            /// </value>
            public int Closed {
                get { return this.closed; }
                set {
                    this.closed = value;
                    if (closed > Servos.ENDPOINT_MAX) {
                        closed = Servos.ENDPOINT_MAX;
                    }
                }
            }

            /// <summary>
            /// Gets the sequence 0.  Name is technically incorrect
            /// </summary>
            /// <value>
            /// The seq0.
            /// </value>
            public sequence Seq0 {
                get { return this.sequence[0];}
            }
            /// <summary>
            /// Gets the sequence 1.  Name is technically incorrect
            /// </summary>
            /// <value>
            /// The seq1.
            /// </value>
            public sequence Seq1 {
                get { return this.sequence[1]; }
            }
        }
        
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Servos {
            public const byte ENDPOINT_MAX = 140;
            public const byte ENDPOINT_MIN = 0;
            public const byte ENDPOINT_DEF = 80;
            public const byte ENDPOINT_DEF_OPEN = 80;
            public const byte ENDPOINT_DEF_CLOSED = 80;

            public const decimal ENDPOINT_RUNTIME_MAX = (decimal)3.0;
            public const decimal ENDPOINT_RUNTIME_MIN = (decimal)0.20;
            public const decimal ENDPOINT_RUNTIME_DEF = (decimal)0.20;

            public servo[] servos; // All 6 Servos

            public frm12 _frm12;
            public frm15 _frm15;
            public frm18 _frm18;
            public frm21 _frm21;
            public frm25 _frm25;
            public frm35 _frm35;

            /// <summary>
            /// Initializes a new instance of the <see cref="Servos"/> class.
            /// </summary>
            public Servos() {
                _frm12 = new frm12();
                _frm15 = new frm15();
                _frm18 = new frm18();
                _frm21 = new frm21();
                _frm25 = new frm25();
                _frm35 = new frm35();

                // Of the frame-rate entries, only the 35 one starts active. DisableAllFramRates
                // clears all six, including this one.
                _frm35.Active = true;

                // Exactly six servos are created, and the S0 to S5 accessors of ConfigDL5XX index
                // into this array directly.
                servos = new servo[6];
                servos[0] = new servo();
                servos[1] = new servo();
                servos[2] = new servo();
                servos[3] = new servo();
                servos[4] = new servo();
                servos[5] = new servo();

                LoadDefaults();
            }

            public void LoadDefaults() {
                servos[0].LoadDefaults();
                servos[1].LoadDefaults();
                servos[2].LoadDefaults();
                servos[3].LoadDefaults();
                servos[4].LoadDefaults();
                servos[5].LoadDefaults();

                // Index is set after each servo's LoadDefaults because servo.LoadDefaults does not
                // touch Index. Each servo then reports its own slot.
                servos[0].Index = 0;
                servos[1].Index = 1;
                servos[2].Index = 2;
                servos[3].Index = 3;
                servos[4].Index = 4;
                servos[5].Index = 5;
            }

            /// <summary>
            /// Gets the servo0.
            /// </summary>
            /// <value>
            /// The servo0.
            /// </value>
            public servo Servo0 {
                get { return servos[0]; }
            }
            /// <summary>
            /// Gets the servo1.
            /// </summary>
            /// <value>
            /// The servo1.
            /// </value>
            public servo Servo1
                 {
                get { return servos[1]; }
            }
            /// <summary>
            /// Gets the servo2.
            /// </summary>
            /// <value>
            /// The servo2.
            /// </value>
            public servo Servo2
            {
                get { return servos[2]; }
            }
            /// <summary>
            /// Gets the servo3.
            /// </summary>
            /// <value>
            /// The servo3.
            /// </value>
            public servo Servo3
            {
                get { return servos[3]; }
            }
            /// <summary>
            /// Gets the servo4.
            /// </summary>
            /// <value>
            /// The servo4.
            /// </value>
            public servo Servo4
            {
                get { return servos[4]; }
            }
            /// <summary>
            /// Gets the servo5.
            /// </summary>
            /// <value>
            /// The servo5.
            /// </value>
            public servo Servo5
            {
                get { return servos[5]; }
            }

            /// <summary>
            /// Disables all FrameRates
            /// </summary>
            public void DisableAllFramRates() {
                _frm12.Active = false;
                _frm15.Active = false;
                _frm18.Active = false;
                _frm21.Active = false;
                _frm25.Active = false;
                _frm35.Active = false;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Motors {
            public motor[] motors;       // 0 = nose gear, 1 = right gear(starboard), 2 = left gear(port)

            public Motors() {
                // There are exactly three motors, and the Motor0 to Motor2 accessors and the
                // gear-profile export rely on that size.
                motors = new motor[3];
                motors[0] = new motor();
                // Index drives motor.ToString, so it is set right after each motor is created.
                motors[0].Index = 0;
                motors[1] = new motor();
                motors[1].Index = 1;
                motors[2] = new motor();
                motors[2].Index = 2;
                LoadDefaults();
            }

            public void LoadDefaults() {
                motors[0].LoadDefaults();
                motors[1].LoadDefaults();
                motors[2].LoadDefaults();
                // The start-up delays are staggered 0, 400 and 800 in both directions, so the
                // three motors start one after another rather than together.
                this.motors[0].MotorDelayStartUp = 0;
                this.motors[0].MotorDelayStartDown = 0;

                this.motors[1].MotorDelayStartUp = 400;
                this.motors[1].MotorDelayStartDown = 400;

                this.motors[2].MotorDelayStartUp = 800;
                this.motors[2].MotorDelayStartDown = 800;
            }

            /// <summary>
            /// Gets the motor0.
            /// </summary>
            /// <value>
            /// The motor0.
            /// </value>
            public motor Motor0 
            {
                get { return motors[0]; }
            }
            /// <summary>
            /// Gets the motor1.
            /// </summary>
            /// <value>
            /// The motor1.
            /// </value>
            public motor Motor1
            {
                get { return motors[1]; }
            }
            /// <summary>
            /// Gets the motor2.
            /// </summary>
            /// <value>
            /// Gets the motor2.
            /// </value>
            public motor Motor2
            {
                get { return motors[2]; }
            }
        }

        /// <summary>
        /// DL5XX configuration settings
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Controller {
            private int valid;            // Must equal 11223344 for the controller to run the configuration
            private int cycles;           // Amount of 0-4-0 Cycles to perform
            private byte mode;            // Mode
            private int timer_max;        // Timer Max Normally 4000 .. IT is the total tick count in 1MS intervals for one cycle.
            private int userid;           // User ID
            private byte seq_pos;         // Fine tuning value between 0..200. Used on the sequences for 200Hz servo outputs
            private byte servo_frame_l;   // Servo frame rates (Low Byte)
            private byte servo_frame_h;   // Servo frame rates (High Byte)

            /// <summary>
            /// Sets orIt must equal 11223344 for the controller to run the configuration
            /// </summary>
            /// <value>
            /// The valid.
            /// </value>
            public int Valid { get { return this.valid; } set { this.valid = value; } }
            /// <summary>
            /// Sets or Gets the cycles.
            /// </summary>
            /// <value>
            /// The cycles.
            /// </value>
            public int Cycles { get { return this.cycles; } set { this.cycles = value; } }
            /// <summary>
            /// Sets or gets the contorller mode.
            /// </summary>
            /// <value>
            /// The mode.
            /// </value>
            public byte Mode { get { return this.mode; } set { this.mode = value; } }
            /// <summary>
            /// Sets or gets the timer max.
            /// </summary>
            /// <value>
            /// The timer max.
            /// </value>
            public int TimerMax { get { return this.timer_max; } set { this.timer_max = value; } }
            /// <summary>
            /// Sets or gets the user ID - Text Matched on new config load;
            /// </summary>
            /// <value>
            /// The user ID.
            /// </value>
            public int UserID { get { return this.userid; } set { this.userid = value; } }
            /// <summary>
            /// Sets or gets the sequence position offset.
            /// </summary>
            /// <value>
            /// The sequence position.
            /// </value>
            public byte SeqPos { get { return this.seq_pos; } set { this.seq_pos = value; } }

            public int ServoFrameRate {
                get { return ((servo_frame_h*256)+servo_frame_l ); }
                set { 
                    // The value is split into high and low bytes: 0x1234 stores high 0x12 and low
                    // 0x34. Bits above 16 are dropped, so 70000 reads back as 4464.
                    servo_frame_h = (byte)((value >> 8) & 0xFF);
                    servo_frame_l = (byte)((value) & 0xFF);
                }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class GearDoorSettings {

            public const byte UNLINK_DOORS = 0;
            public const byte LINK_DOORS = 1;

            private gear_going_up gu;
            private gear_going_down gd;
            private byte gear_stuck_action;
            private byte gear_link;      // Allows linking (single) of geardown with gearup

            /// <summary>
            /// Initializes a new instance of the <see cref="GearDoorSettings"/> class.
            /// </summary>
            public GearDoorSettings() {
                // GearDoorSettings.LoadDefaults is not called here. The gear_going_up and
                // gear_going_down constructors load their own defaults, and gear_stuck_action and
                // gear_link start at 0.
                gu = new gear_going_up();
                gd = new gear_going_down();
            }

            public void LoadDefaults() {
                gu.LoadDefaults();
                gd.LoadDefaults();
            }

            /// <summary>
            /// Sets or gets the upward door settings.
            /// </summary>
            /// <value>
            /// Sets or gets the upward door settings.
            /// </value>
            public gear_going_up GearUpSettings {
                get { return this.gu; }
                set { this.gu = value; }
            }
            public gear_going_down GearDownSettings {
                get { return this.gd; }
                set { this.gd = value; }
            }

            /// <summary>
            /// Sets or gets the default settings for gear stuck case.
            /// </summary>
            /// <value>
            /// The gear stuck action.
            /// </value>
            public byte GearStuckAction {
                get { return this.gear_stuck_action; }
                set { this.gear_stuck_action = value; }
            }

            // Gear link as bool
            public bool bGearLink {
                get {
                    // Only the value LINK_DOORS (1) reads as linked. Any other stored value reads
                    // as unlinked.
                    if (gear_link == LINK_DOORS) {
                        return true;
                    }
                    return false;
                }
                set {
                    if (value) {
                        gear_link = LINK_DOORS;
                    } else {
                        gear_link = UNLINK_DOORS;
                    }
                }
            }

            /// <summary>
            /// Sets or gets the gear link settings
            /// </summary>
            /// <value>
            /// The gear link.
            /// </value>
            public byte GearLink {
                get { return this.gear_link; }
                set { this.gear_link = value; }
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Other {
            private nosegearservo ngsrv;  // Nose Gear Servo Settings
            private rudderservo rdsrv;    // Rudder Servo Settings
            private stick st;             // Parallel Gear Control Sequencer Control

            /// <summary>
            /// Initializes a new instance of the <see cref="Other"/> class.
            /// </summary>
            public Other() {
                ngsrv = new nosegearservo();
                rdsrv = new rudderservo();
                st = new stick();
            }

            public void LoadDefaults() {
                ngsrv.LoadDefaults();
                rdsrv.LoadDefaults();
                st.LoadDefaults();
            }

            public nosegearservo NoseGearServo {
                get { return this.ngsrv; }
                set { this.ngsrv = value; }
            }
            public rudderservo RudderServo {
                get { return this.rdsrv; }
                set { this.rdsrv = value; }
            }
            /// <summary>
            /// Sets or gets the stick.
            /// </summary>
            /// <value>
            /// The stick.
            /// </value>
            public stick Stick {
                get { return this.st; }
                set { this.st = value; }
            }

        }
        #endregion Servos
    }
}
