/*
 * Groups a measurement count, a sum and an average value.
 */
using System;

namespace CE603.Plugin
{
    struct CalibrateMeasureParam
    {
        public Int32 CountMeasure;
        public Double SummMeasure;
        public Double AverageMeasure;
    }
}
