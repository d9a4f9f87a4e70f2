// Stand-in for the in-house Privaren library: conversion of a C time (seconds since 1970-01-01
// UTC, as the host stores a spectrum's time) to local time.
using System;

namespace Privaren
{
    public static class DateTimeUtility
    {
        public static DateTime CTimeToDateTime(long time)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time).ToLocalTime();
        }
    }
}
