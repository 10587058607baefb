/*
 * Exposes the parameters of bearings A, B and C to a WPF view as bindable properties that keep no
 * storage of their own: every getter reads a field of AchieveService.Instance.BearingParaA,
 * BearingParaB or BearingParaC, and every setter writes it back through
 * ObservableRecipient.SetProperty. Because the data lives on the shared service instance, other
 * code reading that instance sees an edit as soon as the setter runs, and a new view model shows
 * whatever the service already holds. Each setter passes broadcast true, so a change is also sent
 * as a property-changed message over the Messenger. Bearing C exposes only its width, while A and
 * B expose the full parameter set.
 */
using AssemblyTolSimu.ApplicationService.FYCSU.ManageCLR.Model;
using AssemblyTolSimu.DataService;
using AssemblyTolSimu.Model.FYCSU.ManageCLR;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using System;
using System.Windows;

namespace AssemblyTolSimu.UCTL.ViewModel
{
    /// <summary>
    /// The broadcasting SetProperty overload that every setter calls is defined on
    /// ObservableRecipient, so this base type is what lets the setters send change messages through
    /// its Messenger.
    /// </summary>
    public class BearingParaViewModel:ObservableRecipient
    {
        public BearingParaViewModel()
        {
            // Built once and exposed through a get-only property, so bindings always see the same
            // instance; with no canExecute delegate it is always executable and takes no
            // parameter.
            SaveCommand = new RelayCommand(CalTol);
        }
        public IRelayCommand SaveCommand { get; }
        private void CalTol()
        {

        }
        /// <summary>
        /// SetProperty compares the current service value with the new one using the default
        /// equality comparer, and only if they differ does it raise PropertyChanging, run the
        /// lambda that stores the value, raise PropertyChanged and then broadcast. Example: with
        /// dWidth at 20.0, assigning 20.0 does nothing, while assigning 22.5 stores 22.5 and sends
        /// a message carrying old value 20.0 and new value 22.5 under the name dThickBearing_A.
        /// </summary>
        public Double dThickBearing_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.dWidth;
            }
            set
            {
                // The old value is read from the service before the lambda writes, so both the
                // equality check and the broadcast message see the value held before this
                // assignment.
                SetProperty(AchieveService.Instance.BearingParaA.dWidth, value, val =>
                {
                    AchieveService.Instance.BearingParaA.dWidth = val;
                }, true);
            }
        }
        /// <summary>
        /// The notification name comes from CallerMemberName, so renaming this property also
        /// renames the PropertyChanged name and the message property name that views or recipients
        /// listen for.
        /// </summary>
        public double dThickBearing_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.dWidth;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.dWidth, value, val =>
                {
                    AchieveService.Instance.BearingParaB.dWidth = val;
                }, true);
            }
        }

        /// <summary>
        /// Width is the only field of bearing C with a property in this class, so C's other fields
        /// can't be edited through this view model.
        /// </summary>
        public double dThickBearing_C
        {
            get
            {
                return AchieveService.Instance.BearingParaC.dWidth;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaC.dWidth, value, val =>
                {
                    AchieveService.Instance.BearingParaC.dWidth = val;
                }, true);
            }
        }

        /// <summary>
        /// The inner, outer, roller and dDiaRollawayNest diameters for A and B all follow this
        /// read-through and write-through pattern; each get reads the service field again, so a
        /// re-read binding shows the service's current value.
        /// </summary>
        public Double dDiaInner_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.dDiaInner;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.dDiaInner, value, val =>
                {
                    AchieveService.Instance.BearingParaA.dDiaInner = val;
                }, true);
            }
        }
        public double dDiaInner_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.dDiaInner;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.dDiaInner , value, val =>
                {
                    AchieveService.Instance.BearingParaB.dDiaInner  = val;
                }, true);
            }
        }

        public double dDiaOutter_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.dDiaOutter;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.dDiaOutter, value, val =>
                {
                    AchieveService.Instance.BearingParaA.dDiaOutter = val;
                }, true);
            }
        }
        public double dDiaOutter_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.dDiaOutter;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.dDiaOutter, value, val =>
                {
                    AchieveService.Instance.BearingParaB.dDiaOutter = val;
                }, true);
            }
        }
        public double dDiaRoller_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.dDiaRoller;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.dDiaRoller, value, val =>
                {
                    AchieveService.Instance.BearingParaA.dDiaRoller = val;
                }, true);
            }
        }
        public double dDiaRoller_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.dDiaRoller;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.dDiaRoller, value, val =>
                {
                    AchieveService.Instance.BearingParaB.dDiaRoller = val;
                }, true);
            }
        }
        /// <summary>
        /// Each setter's lambda writes only the one field it names, so editing a value for A never
        /// touches the matching field on BearingParaB.
        /// </summary>
        public double dDiaRollawayNest_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.dDiaRollawayNest ;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.dDiaRollawayNest, value, val =>
                {
                    AchieveService.Instance.BearingParaA.dDiaRollawayNest = val;
                }, true);
            }
        }
        public double dDiaRollawayNest_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.dDiaRollawayNest ;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.dDiaRollawayNest, value, val =>
                {
                    AchieveService.Instance.BearingParaB.dDiaRollawayNest = val ;
                }, true);
            }
        }
        /// <summary>
        /// Roller counts are typed int, unlike the other fields, so a change is broadcast as a
        /// PropertyChangedMessage&lt;int&gt;, and recipients registered only for the double message
        /// type won't receive it.
        /// </summary>
        public int iCntRoller_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.iCntRoller;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.iCntRoller, value, val =>
                {
                    AchieveService.Instance.BearingParaA.iCntRoller = val;
                }, true);
            }
        }
        public int iCntRoller_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.iCntRoller;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.iCntRoller, value, val =>
                {
                    AchieveService.Instance.BearingParaB.iCntRoller = val;
                }, true);
            }
        }
        /// <summary>
        /// No range or unit check is made before storing, so zero, negative or NaN values go
        /// straight onto the service; since the default double comparer treats NaN as equal to NaN,
        /// assigning NaN a second time raises nothing.
        /// </summary>
        public double mu_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.mu;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.mu, value, val =>
                {
                    AchieveService.Instance.BearingParaA.mu = val;
                }, true);
            }
        }
        public double mu_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.mu;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.mu, value, val =>
                {
                    AchieveService.Instance.BearingParaB.mu = val;
                }, true);
            }
        }
        /// <summary>
        /// Same write-through pattern on the u field of BearingParaA; a recipient tells these apart
        /// from mu_A only by the property name in the broadcast message.
        /// </summary>
        public double u_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.u;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.u, value, val =>
                {
                    AchieveService.Instance.BearingParaA.u = val;
                }, true);
            }
        }
        public double u_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.u;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.u, value, val =>
                { 
                    AchieveService.Instance.BearingParaB.u = val;
                }, true);
            }
        }

        /// <summary>
        /// The M fields finish the A and B set; as with every setter here, the message goes out
        /// after the service field has already been updated.
        /// </summary>
        public double M_A
        {
            get
            {
                return AchieveService.Instance.BearingParaA.M;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaA.M, value, val =>
                {
                    AchieveService.Instance.BearingParaA.M = val;
                }, true);
            }
        }
        public double M_B
        {
            get
            {
                return AchieveService.Instance.BearingParaB.M;
            }
            set
            {
                SetProperty(AchieveService.Instance.BearingParaB.M, value, val =>
                {
                    AchieveService.Instance.BearingParaB.M = val;
                }, true);
            }
        }

    }
}
