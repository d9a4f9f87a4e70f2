/*
 * Holds one measurement method's pump, plasma and mirror settings together with the file path it
 * came from, whose file name serves as the method name. Clone gives an independent copy,
 * AreSettingsEqual compares every setting except the path, and IsValid accepts a method only when
 * a name can be taken from that path.
 */
using System;
using System.IO;


namespace ICPSpectrometerGUI
{
    public class ICPMethod : ICloneable
    {
        /// <summary>
        /// The only source of the method name; GetName, and through it IsValid, depend on it.
        /// </summary>
        public string FilePath = string.Empty;
        
        
        
        public bool TwoPumpsMode_Use = false;
        public decimal TwoPumpsMode_Pump1_StartSpeed = 0M;
        public decimal TwoPumpsMode_Pump1_FinishSpeed = 5M;
        public decimal TwoPumpsMode_Pump2_StartSpeed = 0M;
        public decimal TwoPumpsMode_Pump2_FinishSpeed = 5M;
        public int TwoPumpsMode_Time_Minutes = 10;
        
        // Параметры прокачки
        public decimal PumpSpeed = 6M;
        public decimal TakeTime = 5M;
        public bool TakeTurbo = true;
        public decimal WashingTime = 10M;
        public bool WashingTurbo = true;
        public decimal StabilizingTime = 10M;
        
        public bool PumpAutoStop = false;
        
        // Параметры плазмы
        public decimal Power = 1200M;
        public decimal FlowSpeed_Plasma = 12M;
        public decimal FlowSpeed_Auxiliary = 0.3M;
        public decimal FlowSpeed_Nebulizer = 0.45M;
        
        public bool UseOpticsBlow = false;
        public bool UseAuxiliaryO2 = false;
        
        public bool MirrorUseAxial = true;
        public int MirrorPositionStepsAxial = 0;
        public int MirrorPositionStepsRadial = 0;
        


        // Конструктор
        public ICPMethod()
        {
        }

        /// <summary>
        /// For example, a FilePath of methods/Fe.xml gives Fe, and an empty or null path gives an
        /// empty name.
        /// </summary>
        public string GetName()
        {
            if(String.IsNullOrEmpty(FilePath) == true)
                return String.Empty;

            return Path.GetFileNameWithoutExtension(FilePath);
        }

        /// <summary>
        /// A shallow copy is complete here because every field is a value type or an immutable
        /// string.
        /// </summary>
        public Object Clone()
        {
            return MemberwiseClone() as ICPMethod;
        }

        /// <summary>
        /// The same instance is equal and null is unequal; otherwise every field except FilePath
        /// must match, so identical settings saved under two names compare equal, and decimals
        /// compare by value, so 0.3 and 0.30 match. A new setting field needs a line here as well
        /// as in both methods of ICPMethodXMLConverter.
        /// </summary>
        public bool AreSettingsEqual(ICPMethod method)
        {
            if(ReferenceEquals(this, method) == true)
                return true;
            else if(method == null)
                return false;
            
            if(this.TwoPumpsMode_Use != method.TwoPumpsMode_Use ||
               this.TwoPumpsMode_Pump1_StartSpeed != method.TwoPumpsMode_Pump1_StartSpeed ||
               this.TwoPumpsMode_Pump1_FinishSpeed != method.TwoPumpsMode_Pump1_FinishSpeed ||
               this.TwoPumpsMode_Pump2_StartSpeed != method.TwoPumpsMode_Pump2_StartSpeed ||
               this.TwoPumpsMode_Pump2_FinishSpeed != method.TwoPumpsMode_Pump2_FinishSpeed ||
               this.TwoPumpsMode_Time_Minutes != method.TwoPumpsMode_Time_Minutes ||
               this.PumpSpeed != method.PumpSpeed ||
               this.TakeTime != method.TakeTime ||
               this.TakeTurbo != method.TakeTurbo ||
               this.WashingTime != method.WashingTime ||
               this.WashingTurbo != method.WashingTurbo ||
               this.StabilizingTime != method.StabilizingTime ||
               this.PumpAutoStop != method.PumpAutoStop ||
               this.Power != method.Power ||
               this.FlowSpeed_Plasma != method.FlowSpeed_Plasma ||
               this.FlowSpeed_Auxiliary != method.FlowSpeed_Auxiliary ||
               this.FlowSpeed_Nebulizer != method.FlowSpeed_Nebulizer ||
               this.UseOpticsBlow != method.UseOpticsBlow ||
               this.UseAuxiliaryO2 != method.UseAuxiliaryO2 ||
               this.MirrorUseAxial != method.MirrorUseAxial ||
               this.MirrorPositionStepsAxial != method.MirrorPositionStepsAxial ||
               this.MirrorPositionStepsRadial != method.MirrorPositionStepsRadial)
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// A null method, a method with no FilePath, or one whose path has no file name part is
        /// invalid whatever its settings are.
        /// </summary>
        public static bool IsValid(ICPMethod method)
        {
            if(method == null || String.IsNullOrEmpty(method.GetName()) == true)
                return false;
            
            return true;
        }
    }
}
