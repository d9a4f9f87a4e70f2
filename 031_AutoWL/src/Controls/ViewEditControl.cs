/*
 * Holds view content and edit content in two ContentControl placeholders stacked in one Grid and
 * shows one of them at a time. RefreshContent sets their visibility, and it runs whenever Mode
 * changes or either content is replaced. The placeholders are not tab stops, so keyboard focus
 * goes directly into the content they hold.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AutoWL.Controls
{
   public class ViewEditControl : UserControl
   {
      public static readonly DependencyProperty ModeProperty = DependencyProperty.Register(
         "Mode", typeof(ControlMode), typeof(ViewEditControl), new UIPropertyMetadata(ControlMode.View, OnModeChanged));

      private static void OnModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         ((ViewEditControl)d).RefreshContent();
      }

      public ControlMode Mode
      {
         get { return (ControlMode)GetValue(ModeProperty); }
         set { SetValue(ModeProperty, value); }
      }

      private object _viewContent;
      public object ViewContent
      {
         get { return _viewContent; }
         set
         {
            // Only a different reference replaces the placeholder content and refreshes
            // visibility; setting the same object again does nothing.
            if (_viewContent != value)
            {
               _viewContent = value;
               _viewPlaceholder.Content = value;
               RefreshContent();
            }
         }
      }

      private object _editContent;
      public object EditContent
      {
         get { return _editContent; }
         set
         {
            if (_editContent != value)
            {
               _editContent = value;
               _editPlaceholder.Content = value;
               RefreshContent();
            }
         }
      }

      Grid _grid;
      ContentControl _viewPlaceholder;
      ContentControl _editPlaceholder;

      public ViewEditControl()
      {
         _viewPlaceholder = new ContentControl
         {
            IsTabStop = false
         };

         _editPlaceholder = new ContentControl
         {
            IsTabStop = false
         };

         // Both placeholders share the one grid cell, so whichever is collapsed takes no space and
         // the visible one fills the control.
         _grid = new Grid();
         _grid.Children.Add(_viewPlaceholder);
         _grid.Children.Add(_editPlaceholder);
         Content = _grid;
      }

      public void RefreshContent()
      {
         ControlMode mode = Mode;
         if (mode == ControlMode.View)
         {
            _viewPlaceholder.Visibility = Visibility.Visible;
            _editPlaceholder.Visibility = Visibility.Collapsed;
         }
         else if (mode == ControlMode.Edit)
         {
            _viewPlaceholder.Visibility = Visibility.Collapsed;
            _editPlaceholder.Visibility = Visibility.Visible;
         }
         else throw new InvalidOperationException();
      }
   }
}
