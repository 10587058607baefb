/*
 * Collects structural dimensions and measurement-file paths and starts the tolerance calculation
 * on the shared AchieveService instance. The numeric and file-name properties keep no state of
 * their own: they read and write fields of AchieveService.Instance or its StructParaModel, raising
 * change notifications and broadcasting messages through SetProperty. The open-file commands show
 * a file dialog and, when the user confirms, assign the chosen path to one of the file-name
 * properties, which stores it on the service. ToleCalCommand then calls the service's CalTol on
 * that same instance the properties have written into.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using System.Windows;

using AssemblyTolSimu.Model.FYCSU.ManageCLR;
using AssemblyTolSimu.ApplicationService.FYCSU.ManageCLR.Model;
using AssemblyTolSimu.DataService;

namespace AssemblyTolSimu.UCTL.ViewModel
{
    public class StructParaViewModel : ObservableRecipient
    {
        public StructParaViewModel()
        {
            // RelayCommand<string> receives the binding's CommandParameter; for the bearing-chock
            // command that parameter picks which of the three stored paths is set.
            OpenBearingchockCommand = new RelayCommand<string>(ReadBearingchockMeasureData);
            OpenEncoderCommand = new RelayCommand<string>(ReadEncoderMeasureData);

            // Parameterless and without a canExecute delegate, so anything bound to it stays
            // enabled even before any path or dimension has been set.
            ToleCalCommand = new RelayCommand(CalTol);
        } 
        
        public IRelayCommand ToleCalCommand { get; }
        private void CalTol()
        {

            // Nothing is passed in; the call works on the service instance the setters below have
            // already written into.
            AchieveService.Instance.CalTol();
        }

        

        /// 打开磁座测量数据文件
        
        public IRelayCommand OpenBearingchockCommand { get; }
        /// <summary>
        /// Only records the selected path; the file itself is not opened or read here. ShowDialog
        /// returns true only when the user confirms, so cancelling or closing the dialog leaves
        /// every stored path unchanged.
        /// </summary>
        private void ReadBearingchockMeasureData(String strBearingchock)
        {
            
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The match is exact and case-sensitive: "A", "B" and "C" pick a chock, while
                    // any other parameter, such as null or "a", matches no case and the chosen
                    // path is dropped.
                    switch (strBearingchock)
                    {
                        case "A":
                            // Assigning through the property rather than the service field is what
                            // raises PropertyChanged, so a control bound to the file name shows
                            // the new path.
                            strFileNameofBearingchockA = openFileDialog.FileName;
                            break;
                        case "B":
                            strFileNameofBearingchockB = openFileDialog.FileName;
                            break;
                        case "C":
                            strFileNameofBearingchockC = openFileDialog.FileName;
                            break;
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        public IRelayCommand OpenEncoderCommand { get; }
        /// <summary>
        /// There is a single encoder path, so each confirmed selection replaces the previous one.
        /// </summary>
        private void ReadEncoderMeasureData(string ss)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    strFileNameofEncoder = openFileDialog.FileName;
                }
                catch (Exception ex)
                {
                }
            }
        }


        /// <summary>
        /// The distances and encoder dimensions map one-to-one onto StructParaModel fields with no
        /// range check, so zero or negative values pass straight through as calculation input.
        /// </summary>
        public Double dDisBearingB_X
        {
            get
            {
                return AchieveService.Instance.StructParaModel.dDisBearingB_X;
            }
            set
            {
                SetProperty(AchieveService.Instance.StructParaModel.dDisBearingB_X, value,
                    o =>
                    {
                        AchieveService.Instance.StructParaModel.dDisBearingB_X  = o;
                    }, true
                    );
            }
        }

        public Double dDisBearingC_X
        {
            get
            {
                return AchieveService.Instance.StructParaModel.dDisBearingC_X;
            }
            set
            {
                SetProperty(AchieveService.Instance.StructParaModel.dDisBearingC_X, value,
                    o =>
                    {
                        AchieveService.Instance.StructParaModel.dDisBearingC_X = o;
                    }, true
                    );
            }
        }

        public Double dDisEncoder_X
        {
            get
            {
                return AchieveService.Instance.StructParaModel.dDisEncoder_X ;
            }
            set
            {
                SetProperty(AchieveService.Instance.StructParaModel.dDisEncoder_X , value,
                    o =>
                    {
                        AchieveService.Instance.StructParaModel.dDisEncoder_X  = o;
                    }, true
                    );
            }
        }


        public Double dEncoder_Thick
        {
            get
            {
                return AchieveService.Instance.StructParaModel.dEncoder_Thick;
            }
            set
            {
                SetProperty(AchieveService.Instance.StructParaModel.dEncoder_Thick, value,
                    o =>
                    {
                        AchieveService.Instance.StructParaModel.dEncoder_Thick = o;
                    }, true
                    );
            }
        }

        public Double dEncoder_Dia
        {
            get
            {
                return AchieveService.Instance.StructParaModel.dEncoder_Dia;
            }
            set
            {
                SetProperty(AchieveService.Instance.StructParaModel.dEncoder_Dia, value,
                    o =>
                    {
                        AchieveService.Instance.StructParaModel.dEncoder_Dia = o;
                    }, true
                    );
            }
        }  
        
        
        /// <summary>
        /// These file-name properties live directly on the service instance, not on
        /// StructParaModel. String equality decides whether anything fires, so picking the same
        /// file again raises no notification and sends no message.
        /// </summary>
        public string strFileNameofBearingchockA
        {
            get
            {
                return AchieveService.Instance.strFileNameofBearingchockA;
            }
            set
            {
                SetProperty(AchieveService.Instance.strFileNameofBearingchockA, value, o =>
                    {
                        AchieveService.Instance.strFileNameofBearingchockA = o;
                    }, true
                    );
            }
        }
        public string strFileNameofBearingchockB
        {
            get
            {
                return AchieveService.Instance.strFileNameofBearingchockB;
            }
            set
            {
                SetProperty(AchieveService.Instance.strFileNameofBearingchockB, value, o =>
                    {
                        AchieveService.Instance.strFileNameofBearingchockB = o;
                    }, true
                    );
            }
        }     
        
        public string strFileNameofBearingchockC
        {
            get
            {
                return AchieveService.Instance.strFileNameofBearingchockC;
            }
            set
            {
                SetProperty(AchieveService.Instance.strFileNameofBearingchockC, value, o =>
                    {
                        AchieveService.Instance.strFileNameofBearingchockC = o;
                    }, true
                    );
            }
        } 
        
        /// <summary>
        /// Nothing here checks that the chosen file exists or is readable before ToleCalCommand
        /// runs.
        /// </summary>
        public string strFileNameofEncoder
        {
            get
            {
                return AchieveService.Instance.strFileNameofEncoder;
            }
            set
            {
                SetProperty(AchieveService.Instance.strFileNameofEncoder, value, o =>
                    {
                        AchieveService.Instance.strFileNameofEncoder = o;
                    }, true
                    );
            }
        }

    }
}
