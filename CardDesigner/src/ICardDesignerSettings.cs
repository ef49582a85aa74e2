/*
 * Extends INotifyPropertyChanged, so implementers expose a PropertyChanged event to listeners.
 */
using System.ComponentModel;

namespace CardDesigner
{
    public interface ICardDesignerSettings : INotifyPropertyChanged
    {
        string set_GridMeasurementUnit(double value);
    }
}
