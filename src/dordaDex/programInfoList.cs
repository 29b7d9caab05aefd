/*
 * A named list of programInfo records, which programInfoLogic's XML methods clear, fill and save.
 */
using System.Collections.Generic;

namespace dordaDex
{
    public class programInfoList : List<programInfo>
    {
        
    }
}
