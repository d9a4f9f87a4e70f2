/*
 * Keeps the state behind a rack-field picture: the field of racks and tubes, the device's current
 * position and dropped flag, and the PictureBox that DrawingHelper draws into. Init must run first
 * with a non-null PictureBox; until then UpdateImage draws nothing. Position updates redraw only
 * when something changed, and the tube-marking methods set a flag on every selected tube across
 * all racks and redraw when at least one was found.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AutoSampler2D;


namespace RackFieldControl
{
    class RackFieldControlBackend
    {
        // Область столиков (объединен от всех устройств подачи)
        private Field rackField = Field.Empty;
        public Field RackField
        {
            get
            {
                return this.rackField;
            }
        }

        // Отрисовка
        private DrawingHelper drawing = new DrawingHelper();

        // Текущее положение в реальных координатах
        private DecimalPoint devicePosition = null;
        /// <summary>
        /// Drawn together with devicePosition; a change in either one triggers a redraw.
        /// </summary>
        private bool deviceDropped = false;
        
        // Picture box на котором всё рисуем
        PictureBox pictureBoxControl = null;


        // --------- ИНИЦИАЛИЗАЦИЯ И УПРАВЛЕНИЕ ---------

        public void Init(PictureBox control, Field field)
        {
            if(control == null)
                throw new ArgumentNullException("control", "PictureBox control can not be null");
            
            this.pictureBoxControl = control;
            // A null field is replaced by Field.Empty instead of being stored as null.
            this.rackField = field ?? Field.Empty;
        }

        /// <summary>
        /// X and Y are compared with Decimal.Compare, so 1.0 and 1.00 count as the same position,
        /// and a switch between null and a point counts as a change; the new object is stored even
        /// when nothing changed, but only a change redraws.
        /// </summary>
        public void UpdateDevicePosition(DecimalPoint new_device_position, bool device_dropped)
        {
            bool changed = false;
            
            if(new_device_position == null)
            {
                if(this.devicePosition != null)
                    changed = true;
            }
            else
            {
                if(this.devicePosition == null)
                    changed = true;
                else if(Decimal.Compare(this.devicePosition.X, new_device_position.X) != 0 ||
                        Decimal.Compare(this.devicePosition.Y, new_device_position.Y) != 0)
                {
                    changed = true;
                }
            }

            if(this.deviceDropped != device_dropped)
                changed = true;

            this.devicePosition = new_device_position;
            this.deviceDropped = device_dropped;

            if(changed == true)
                this.UpdateImage();
        }

        public void UpdateImage()
        {
            if(this.pictureBoxControl == null || this.rackField == null)
                return;
            
            this.drawing.UpdateImage(this.rackField, this.pictureBoxControl, this.devicePosition, this.deviceDropped);
        }

        /// <summary>
        /// Clears the flags only, with no redraw, so the picture keeps showing the old selection
        /// until the next UpdateImage.
        /// </summary>
        public void ClearTubesSelection()
        {
            foreach(Rack rack in this.rackField.Racks)
            {
                foreach(Tube tube in rack.Tubes)
                {
                    tube.IsSelected = false;
                }
            }
        }
        
        public void ShowAboutRack(Rack rack)
        {
            if(rack != null)
            {
                MessageBox.Show("Штатив «" + rack.Name + "»\n\n" + rack.Description,
                                "Информация о штативе", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Applies to every selected tube in every rack; when nothing is selected it returns false
        /// and skips the redraw.
        /// </summary>
        public bool SetWashingToSelectedTubes(bool is_washing)
        {
            bool foundWashed = false;
            
            foreach(Rack rack in this.rackField.Racks)
            {
                foreach(Tube tube in rack.Tubes)
                {
                    if(tube.IsSelected == true)
                    {
                        tube.IsWashing = is_washing;
                        foundWashed = true;
                    }
                }
            }

            if(foundWashed == true)
            {
                this.UpdateImage();
            }
            
            return foundWashed;
        }

        /// <summary>
        /// Works like SetWashingToSelectedTubes, but sets the skipped flag.
        /// </summary>
        public bool SetSkippedToSelectedTubes(bool is_skipped)
        {
            bool foundSkipped = false;
            
            foreach(Rack rack in this.rackField.Racks)
            {
                foreach(Tube tube in rack.Tubes)
                {
                    if(tube.IsSelected == true)
                    {
                        tube.IsSkipped = is_skipped;
                        foundSkipped = true;
                    }
                }
            }

            if(foundSkipped == true)
            {
                this.UpdateImage();
            }
            
            return foundSkipped;
        }








        /// <summary>
        /// Sets the flag without redrawing; a null rack is ignored.
        /// </summary>
        public void SetUsedToRack(Rack rack, bool is_used)
        {
            if(rack != null)
            {
                rack.IsUsed = is_used;
            }
        }
    }
}
