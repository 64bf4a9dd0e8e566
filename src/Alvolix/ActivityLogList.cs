using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Alvolix.Flags;

namespace Alvolix
{
    /// <summary>
    /// One entry of the older XML activity log (_elvonia.log).
    /// </summary>
    public class ELVONIALogRec
    {
        public DateTime EventDate;
        public UpdateStateType EventType;
        public string Description;
    }

    /// <summary>
    /// The older XML activity log; Start carries its recent entries into the user log.
    /// </summary>
    public class ActivityLogList
    {
        [XmlElement("ELVONIALogRec")]
        public List<ELVONIALogRec> Items = new List<ELVONIALogRec>();

        public void Clear()
        {
            Items.Clear();
        }
    }
}
