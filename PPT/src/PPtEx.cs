/*
 * Holds a PowerPoint Application, a Presentation and Type.Missing for omitted COM arguments; the
 * constructor assigns none of them.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.PowerPoint;


namespace PPT
{
    public class PPtEx
    {
        public PPtEx()
        {

        }

        private Application m_applicationPPt;
        private Microsoft.Office.Interop.PowerPoint.Presentation m_persentation;
        private object missing = System.Type.Missing;



    }
}
