/*
 * An ObservableCollection that relays each item's PropertyChanged through ItemPropertyChanged.
 * OnCollectionChanged subscribes to items as they are added and unsubscribes as they are removed.
 * The event carries the item as sender, so listeners learn which element changed.
 */
namespace AutoWL
{
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

/// <summary>
/// Обеспечивает работу объекта ObservableCollection
/// и свойства потомка.
/// </summary>
/// <typeparam name="T">Тип объектов, хранящихся в коллекции</typeparam>
public class PropertyObservableCollection<T> : ObservableCollection<T>
{
    #region Event handling

    /// <summary>
    /// Occurs when an item contained in the collection raises
    /// PropertyChanged event.
    /// </summary>
    public event PropertyChangedEventHandler ItemPropertyChanged;

    /// <summary>
    /// Обработчик собственного события PropertyChanged, которое
    /// возникает при возникновении события в одном из объектов,
    /// находящихся в коллекции.
    /// </summary>
    /// <param name="sender">объект-инициатор</param>
    /// <param name="e">аргументы события</param>
    private void Item_ProperytChanged(object sender, PropertyChangedEventArgs e)
    {
        // Call parent events to support propagation handling
        if (this.ItemPropertyChanged != null)
        {
            // Forwards the item's sender and arguments unchanged.
            this.ItemPropertyChanged(sender, e);
        }
    }

    #endregion Event handling

    #region Properties

    /// <summary>
    /// Проверяет реализует ли тип хранимых объектов интерфейс
    /// INotifyPropertyChanged, т.е. может ли он возбуждать события
    /// изменения объекта.
    /// </summary>
    public bool IsItemTypeImplementNotifyPropertyChanged
    {
        get
        {
            // Judged by the declared T, not by each item's runtime type, and recomputed by
            // reflection on every collection change.
            return typeof(T).GetInterfaces().Contains(typeof(INotifyPropertyChanged));
        }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Вызывает базовое событие OnCollectionChanged коллекции, обрабатывает
    /// события PropertyChanged элементов коллекции.
    /// </summary>
    /// <param name="e">аргументы события</param>
    protected override void OnCollectionChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // The base call raises CollectionChanged before the new items are hooked up.
        base.OnCollectionChanged(e);

        // A Replace change lists both new and old items, so both branches run. Clear raises a
        // Reset with no OldItems, so ClearItems unsubscribes those items beforehand.
        if (this.IsItemTypeImplementNotifyPropertyChanged)
        {
            // Если коллекция пополняется новыми элементами(NewItems != null), то необходимо подписаться на
            // события PropertyChanged этих объектов. 
            if (e.NewItems != null)
            {
                // Внутренняя обработка для добавляемых элементов через обработчик Item_PropertyChanged
                foreach (T item in e.NewItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged += new PropertyChangedEventHandler(this.Item_ProperytChanged);
                }
            }

            // Если оперируем уже существующими элементами, которые удаляются, то необходимо убрать подписку
            // на их события PropertyChanged.
            if (e.OldItems != null)
            {
                // Внутренняя обработка предыдущих элементов
                foreach (T item in e.OldItems)
                {
                    ((INotifyPropertyChanged)item).PropertyChanged -= new PropertyChangedEventHandler(this.Item_ProperytChanged);
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes from all items before the collection is cleared.
    /// </summary>
    protected override void ClearItems()
    {
        if (this.IsItemTypeImplementNotifyPropertyChanged)
        {
            foreach (T item in this)
            {
                ((INotifyPropertyChanged)item).PropertyChanged -= new PropertyChangedEventHandler(this.Item_ProperytChanged);
            }
        }

        base.ClearItems();
    }

    #endregion Methods
}
}
