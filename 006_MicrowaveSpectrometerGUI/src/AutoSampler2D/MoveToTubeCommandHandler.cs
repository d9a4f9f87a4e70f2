/*
 * Defines the callback signature for move-to-tube requests, passing the sender and a
 * MoveToTubeCommandEventArgs to each subscriber.
 */
using System;

namespace AutoSampler2D
{
		public delegate void MoveToTubeCommandHandler(Object sender, MoveToTubeCommandEventArgs e);
}
