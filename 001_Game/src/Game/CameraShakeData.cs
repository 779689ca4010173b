using System;
using System.Security;
using System.Globalization;

namespace Game
{
    class CameraShakeData
    {
        public enum CameraShakeType
        {
            None = 0,
            Horizontal,
            Vertical,
            Normal
        }

        public CameraShakeType Type { get; set; }
        public float Life { get; set; }
        public float StartDelay { get; set; }
        public float Frequency { get; set; }
        public float FrequencyKeepDuration { get; set; }
        public float FrequencyAttenuation { get; set; }
        public float MinAmplitude { get; set; }
        public float MaxAmplitude { get; set; }
        public float AmplitudeAttenuation { get; set; }
        public float MinRange { get; set; }
        public float MaxRange { get; set; }

        public bool Load(SecurityElement reader)
        {
            if (reader == null || reader.Children == null)
                return false;

            foreach (SecurityElement child in reader.Children)
            {
                switch (child.Tag)
                {
                    case "Type":
                        CameraShakeType type;
                        if (Enum.TryParse(child.Text, true, out type))
                            Type = type;
                        break;
                    case "Life": Life = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "StartDelay": StartDelay = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "Frequency": Frequency = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "FrequencyKeepDuration": FrequencyKeepDuration = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "FrequencyAttenuation": FrequencyAttenuation = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "MinAmplitude": MinAmplitude = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "MaxAmplitude": MaxAmplitude = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "AmplitudeAttenuation": AmplitudeAttenuation = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "MinRange": MinRange = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                    case "MaxRange": MaxRange = Convert.ToSingle(child.Text, CultureInfo.InvariantCulture); break;
                }
            }
            return Type != CameraShakeType.None && Life > 0;
        }
    }
}
