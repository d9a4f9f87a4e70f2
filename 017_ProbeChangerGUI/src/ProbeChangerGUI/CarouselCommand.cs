/*
 * Defines the carousel operations that can be queued, together with a command object that pairs an
 * operation with a target position.
 */
using System.Collections.Generic;


namespace ProbeChangerGUI
{
    public enum CarouselCommandID
    {
        None,
        Calibrate,
        SetPosition,
        MoveGaugeIn,
        MoveGaugeOut,
        DropElectrodeIn,
        DropElectrodeOut
    }

    public class CarouselCommand
    {
        private CarouselCommandID commandID;
        /// <summary>
        /// Commands built without a position keep this unset position, whose Top and Bottom are
        /// both CarouselPosition.PositionNone.
        /// </summary>
        private CarouselPosition position = new CarouselPosition();

        public CarouselCommand(CarouselCommandID command_id)
        {
            commandID = command_id;
        }
        public CarouselCommand(CarouselCommandID command_id, CarouselPosition _position)
        {
            commandID = command_id;
            // The position is copied, so later changes to the caller's object do not alter a
            // command that is already queued.
            position = _position.Clone();
        }
        public CarouselCommandID CommandID
        {
            get { return commandID; }
        }
        public CarouselPosition Position
        {
            get { return position; }
        }
    }

    public class CarouselCommandList : List<CarouselCommand>
    {

    }
}
