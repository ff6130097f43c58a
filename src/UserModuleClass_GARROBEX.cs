/*
 * Controls a device that takes text commands ending in CR LF, over either the TX$/RX$ string joins
 * or a Telnet socket on port 23, and turns its replies into S+ feedback outputs. Input events
 * build command lines and pass them to SENDSTORECOMMAND, which keeps one command in flight: IREADY
 * drops to 0 until a reply, a NACK or the WTIMEOUT timer frees the link, and commands that arrive
 * meanwhile wait in a 20-slot ring in SQUEUE between INEXTSEND and INEXTSTORE. Each received line
 * goes to STATUSPARSER, which cancels WTIMEOUT, updates feedback according to the command still
 * held in MCOMMAND, and once IREADY is 1 again sends the next queued command or arms POLLDELAY.
 * POLLDELAY and WTIMEOUT both raise READYTOPOLL, which lets the next POLL push send a STATUS
 * query. MODULE_ENABLE resets the link state and opens or closes the socket, and every handler
 * reads and writes the same module fields.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;
using Crestron.SimplSharp;

namespace UserModule_GARROBEX
{
    /// <summary>
    /// Module object whose state lives entirely in fields: LogosSplusInitialize builds and wires
    /// the signals, FunctionMain sets the start-up values, and every later action runs from an
    /// input, socket or wait callback that works on those same fields.
    /// </summary>
    public class UserModuleClass_GARROBEX : Crestron.Logos.SplusObjects.SplusObject
    {
        static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        
        
        /// <summary>
        /// Persistent-memory structure with no members; LogosSplusInitialize creates one instance
        /// and assigns it to NVRAM, so nothing is kept across restarts by this module.
        /// </summary>
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {
        
            public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base( __caller__ ) {}
            
        }
        
        /// <summary>
        /// Event wrapper that turns the boolean results of Reset, Set and Wait into 1 or 0, the
        /// integer truth values the S+ style code tests with Functions.TestForTrue.
        /// </summary>
        public class __CEvent__ : Crestron.SimplSharp.CEvent
        {
            public __CEvent__() {}
            public void Close() { base.Close(); }
            public int Reset() {return base.Reset () ? 1 : 0; }
            public int Set() {return base.Set() ? 1 : 0; }
            /// <summary>
            /// Returns 1 when the event was signalled within timeOutInMs and 0 when the wait ran
            /// out.
            /// </summary>
            public int Wait( int timeOutInMs ) {return base.Wait( timeOutInMs) ? 1 : 0; }
        }
        /// <summary>
        /// Mutex wrapper that, like the event wrapper, reports WaitForMutex as 1 or 0 instead of a
        /// boolean.
        /// </summary>
        public class __CMutex__ : Crestron.SimplSharp.CMutex
        {
            public __CMutex__() {}
            public void Close() { base.Close(); }
            public void ReleaseMutex() { base.ReleaseMutex(); }
            public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
         }
         /// <summary>
         /// Gives 1 for a null reference and 0 otherwise, in the same integer form as the wrappers.
         /// </summary>
         public int IsNull( object obj){ return (obj == null) ? 1 : 0; }
        /// <summary>
        /// Arms the reply timer under the name WTIMEOUT. FTIME is in S+ wait units of hundredths of
        /// a second, so the callers' 200 means 2 seconds. STATUSPARSER cancels this wait by the
        /// same name on every received line, so the callback below runs only when no line at all
        /// arrives in that time.
        /// </summary>
        private void FTIMEOUT (  SplusExecutionContext __context__, ushort FTIME )  { 
        __context__.SourceCodeLine = 215;
        CreateWait ( "WTIMEOUT" , FTIME , WTIMEOUT_Callback ) ; 
        }
        
    /// <summary>
    /// Runs when a sent command got no reply line in time. It frees the link, permits the next
    /// poll, clears the connected feedback and empties the queue, so the module starts afresh
    /// instead of waiting forever on a device that is silent.
    /// </summary>
    public void WTIMEOUT_CallbackFn( object stateInfo )
    {
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 217;
            // Without this the link would stay busy after a lost reply and every later command
            // would only be queued.
            IREADY = (ushort) (1);
            __context__.SourceCodeLine = 218;
            // Lets the next POLL push send a STATUS query, which is how a silent device gets
            // probed again.
            READYTOPOLL = (ushort) (1);
            __context__.SourceCodeLine = 219;
            // The device counts as disconnected until a line starting with ACK sets this output
            // back to 1 in STATUSPARSER.
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 220;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 220;
                Trace( "Error No Reply from device\r\n") ; 
                } 
            
            __context__.SourceCodeLine = 221;
            INEXTSTORE = (ushort) (1);
            __context__.SourceCodeLine = 222;
            // The net effect is INEXTSTORE equal to INEXTSEND, which is the empty-queue condition,
            // so every stored command not yet sent is dropped. Example: send index 4 and store
            // index 7 become 4 and 4; slots 4 to 6 keep their text but read as empty and are
            // overwritten as new commands are stored.
            INEXTSTORE = (ushort) (INEXTSEND);
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        }
        
    /// <summary>
    /// Arms POLLDELAY for 2 seconds once the link is idle with nothing queued. SENDSTORECOMMAND
    /// cancels it, so any command sent or queued in between keeps READYTOPOLL down until the link
    /// goes idle again.
    /// </summary>
    private void FPOLLTIMEOUT (  SplusExecutionContext __context__ )  { 
        __context__.SourceCodeLine = 227;
        CreateWait ( "POLLDELAY" , 200 , POLLDELAY_Callback ) ; 
        }
        
    
    /// <summary>
    /// Fires 2 seconds after STATUSPARSER found the link idle and the queue empty, and permits the
    /// next poll.
    /// </summary>
    public void POLLDELAY_CallbackFn( object stateInfo )
    {
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 229;
            READYTOPOLL = (ushort) (1);
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        }
        
    /// <summary>
    /// Single entry point for every outgoing command. With the module enabled it takes one of three
    /// paths: link free and queue empty, CMD goes out at once; link free but queue non-empty, the
    /// oldest queued command goes out; link busy, CMD is stored in the ring. Every send sets IREADY
    /// to 0, records the command in MCOMMAND and arms WTIMEOUT, and STATUSPARSER later calls back
    /// in here to drain the queue.
    /// </summary>
    private void SENDSTORECOMMAND (  SplusExecutionContext __context__, CrestronString CMD )  { 
        __context__.SourceCodeLine = 235;
        // With MODULE_ENABLE low the command is neither sent nor queued; it is simply lost.
        if ( Functions.TestForTrue  ( ( MODULE_ENABLE  .Value)  ) ) 
            { 
            __context__.SourceCodeLine = 237;
            // Any command activity withdraws the pending poll permission, so a POLL push cannot
            // interleave a STATUS query with traffic already under way.
            CancelWait ( "POLLDELAY"  ) ; 
            __context__.SourceCodeLine = 239;
            // Queue empty means INEXTSTORE equals INEXTSEND; together with IREADY at 1 nothing is
            // outstanding, so CMD can go straight out.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (IREADY == 1)) && Functions.TestForTrue ( Functions.BoolToInt (INEXTSTORE == INEXTSEND)) )))  ) 
                { 
                __context__.SourceCodeLine = 241;
                // Cleared before the send so that any command arriving before the reply takes the
                // busy path and is queued instead of going out behind this one.
                IREADY = (ushort) (0);
                __context__.SourceCodeLine = 242;
                // STATUSPARSER reads MCOMMAND to decide what each reply line means, so it must
                // name the command in flight before any reply can arrive.
                MCOMMAND .UpdateValue ( CMD  ) ; 
                __context__.SourceCodeLine = 243;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DEBUG  .Value == 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 244;
                    Trace( "Command sent : {0}\r\n", CMD ) ; 
                    } 
                
                __context__.SourceCodeLine = 246;
                // The timer is armed on both transport paths, including a socket that is not
                // connected, so if nothing answers WTIMEOUT frees the link after 2 seconds.
                FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
                __context__.SourceCodeLine = 247;
                // Only the exact parameter text "Serial" selects the TX$ output; any other
                // COMMMODE value takes the socket path.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )  ) ) 
                    { 
                    __context__.SourceCodeLine = 249;
                    TX__DOLLAR__ .UpdateValue ( CMD  ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 253;
                    // When the socket status is anything but 2 (connected) nothing is transmitted,
                    // yet IREADY is already 0 and the timer armed, so the link stays busy until
                    // WTIMEOUT fires.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( TCPCLIENT.SocketStatus == 2 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 255;
                        Functions.SocketSend ( TCPCLIENT , CMD ) ; 
                        }
                    }
                
                } 
            
            else 
                {
                __context__.SourceCodeLine = 260;
                // Link free but queue non-empty. STATUSPARSER reaches this path when it drains the
                // queue, passing SQUEUE[INEXTSEND] as CMD, so the oldest stored command is the one
                // that goes out.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (IREADY == 1)) && Functions.TestForTrue ( Functions.BoolToInt( !( INEXTSTORE == INEXTSEND ))) )))  ) 
                    { 
                    __context__.SourceCodeLine = 262;
                    IREADY = (ushort) (0);
                    __context__.SourceCodeLine = 263;
                    // The queued text is recorded as the command in flight, exactly as CMD is on
                    // the first path, so its reply is parsed against it.
                    MCOMMAND .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                    __context__.SourceCodeLine = 265;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DEBUG  .Value == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 266;
                        Trace( "Command {0} From memory {1:d}\r\n", SQUEUE [INEXTSEND] , (short)INEXTSEND ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 267;
                    FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
                    __context__.SourceCodeLine = 268;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( COMMMODE  == "Serial") )  ) ) 
                        { 
                        __context__.SourceCodeLine = 270;
                        TX__DOLLAR__ .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                        __context__.SourceCodeLine = 272;
                        // Emptying the slot and advancing INEXTSEND removes the entry from the
                        // ring; the slot can then be reused by the store path.
                        SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                        __context__.SourceCodeLine = 273;
                        INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                        __context__.SourceCodeLine = 274;
                        // Slots run from 1 to 20 and slot 0 is never used. Example: INEXTSEND 20
                        // becomes 21 here and is reset to 1.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( INEXTSEND > 20 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 275;
                            INEXTSEND = (ushort) (1);
                            } 
                        
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 280;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( TCPCLIENT.SocketStatus == 2 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 282;
                            // Only sent while the socket reports status 2, but the slot is cleared
                            // and the index advanced below either way, so a command taken from the
                            // queue while the socket is down is consumed without being
                            // transmitted.
                            Functions.SocketSend ( TCPCLIENT , SQUEUE [ INEXTSEND ] ) ; 
                            }
                        
                        __context__.SourceCodeLine = 284;
                        SQUEUE [ INEXTSEND ]  .UpdateValue ( ""  ) ; 
                        __context__.SourceCodeLine = 285;
                        // Same wrap as on the serial path: 20 steps to 1, keeping INEXTSEND within
                        // slots 1 to 20.
                        INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                        __context__.SourceCodeLine = 286;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( INEXTSEND > 20 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 287;
                            INEXTSEND = (ushort) (1);
                            }
                        
                        }
                    
                    } 
                
                else 
                    { 
                    // The link is busy waiting for a reply, so CMD is stored in the slot at
                    // INEXTSTORE. The queue holds at most 19 unsent entries: a 20th would bring the
                    // store index onto the send index, and the queue would read as empty, so it is
                    // dropped instead.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( (INEXTSTORE % 20) + 1 == INEXTSEND ))  ) ) 
                        return;
                    __context__.SourceCodeLine = 293;
                    SQUEUE [ INEXTSTORE ]  .UpdateValue ( CMD  ) ; 
                    __context__.SourceCodeLine = 294;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DEBUG  .Value == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 295;
                        // Trace shows the slot number the command went into, which together with
                        // the send trace lets the ring be followed in the debug output.
                        Trace( "Command {0} put in memory {1:d}\r\n", CMD , (short)INEXTSTORE ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 297;
                    // INEXTSTORE always names the next free slot. Example: after storing at 20 it
                    // becomes 21 and wraps to 1, and with INEXTSEND at 3 the ring then holds slots
                    // 20, 1 and 2 wait, rather 3 to 20 as occupied entries.
                    INEXTSTORE = (ushort) ( (INEXTSTORE + 1) ) ; 
                    __context__.SourceCodeLine = 298;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( INEXTSTORE > 20 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 300;
                        INEXTSTORE = (ushort) (1);
                        }
                    
                    }
                
                }
            
            
            }
        
        }
        
    /// <summary>
    /// Sends a STATUS query only when a timeout or the idle delay has permitted it; a POLL push at
    /// any other time does nothing.
    /// </summary>
    private void POLLING (  SplusExecutionContext __context__ )  { 
        __context__.SourceCodeLine = 309;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( READYTOPOLL == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 311;
            // Cleared before the send so repeated POLL pushes while this query is outstanding send
            // nothing more; only WTIMEOUT or POLLDELAY raise it again.
            READYTOPOLL = (ushort) (0);
            __context__.SourceCodeLine = 312;
            SENDSTORECOMMAND (  __context__ , (CrestronString)"STATUS\r\n" ) ; 
            __context__.SourceCodeLine = 313;
            // The flag makes the next ACK line rebuild the firmware text and, if sources changed,
            // the host text. It is raised whether the query went out, was queued or was dropped,
            // and the next ACK clears it whichever command that ACK answers.
            ISTATUSREQUEST = (ushort) (1);
            } 
        
        
        }
        
    /// <summary>
    /// Interprets one received line S, already split at CR LF by the receive handlers. The line is
    /// judged by its own text (NACK, a leading ACK, or data) and by MCOMMAND, the command it
    /// answers. Data lines update cached strings and feedback outputs only when their value
    /// changed. The tail then drains the queue or arms the poll delay once IREADY is back to 1.
    /// </summary>
    private void STATUSPARSER (  SplusExecutionContext __context__, CrestronString S )  { 
        // Scratch value for numeric fields, compared with the current output before it is written
        // so outputs change only on new values.
        ushort IVALUE = 0;
        
        
        __context__.SourceCodeLine = 321;
        // Any line at all counts as a sign of life and stops the reply timer, including data lines
        // of a multi-line reply.
        CancelWait ( "WTIMEOUT"  ) ; 
        __context__.SourceCodeLine = 324;
        // Searched anywhere in the line. A NACK frees the link so the tail of this method can send
        // the next queued command.
        if ( Functions.TestForTrue  ( ( Functions.Find( "NACK" , S ))  ) ) 
            { 
            __context__.SourceCodeLine = 326;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 326;
                Trace( "Invalid selection or Command Error, plese check command") ; 
                } 
            
            __context__.SourceCodeLine = 327;
            IREADY = (ushort) (1);
            } 
        
        else 
            {
            __context__.SourceCodeLine = 329;
            // Find is 1-based and returns 0 when absent, so this accepts ACK only at the very
            // start. A NACK line has ACK at position 2 and could not pass this test even if it
            // were checked first.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "ACK" , S ) == 1 ))  ) ) 
                { 
                __context__.SourceCodeLine = 331;
                // A positive reply is what marks the device as connected; only WTIMEOUT and
                // MODULE_ENABLE clear this output.
                DEVICECONNECTED_FB  .Value = (ushort) ( 1 ) ; 
                __context__.SourceCodeLine = 332;
                if ( Functions.TestForTrue  ( ( ISTATUSREQUEST)  ) ) 
                    { 
                    __context__.SourceCodeLine = 334;
                    ISTATUSREQUEST = (ushort) (0);
                    __context__.SourceCodeLine = 335;
                    // Joins the stored major and minor parts with a dot. Example: SMAJOR "2" and
                    // SMINOR "15" give "2.15", which fits the 5-character SFIRMVERSION; FIRMV is
                    // written only when this differs from SFIRMMEM.
                    SFIRMVERSION  .UpdateValue ( SMAJOR + "." + SMINOR  ) ; 
                    __context__.SourceCodeLine = 336;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SFIRMMEM != SFIRMVERSION ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 338;
                        SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                        __context__.SourceCodeLine = 339;
                        FIRMV  .UpdateValue ( SFIRMVERSION  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 341;
                    // Set when a status reply changed the USB host or display source feedback, so
                    // the host text is rebuilt only after such a change and then cleared.
                    if ( Functions.TestForTrue  ( ( ICTRLSCHANGED)  ) ) 
                        { 
                        __context__.SourceCodeLine = 343;
                        ICTRLSCHANGED = (ushort) (0);
                        __context__.SourceCodeLine = 344;
                        // Equal display source and USB host numbers mean a named meeting host;
                        // different numbers give the custom text. Example: both reported as 1
                        // gives "Laptop USB-C", while display 1 with USB host 2 gives "Custom
                        // HDMI/USB Routing".
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IDISPLAYSRC == IUSBHOST ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 346;
                            // Only 0, 1 and 2 have names; any other value, including the start-up
                            // value 9, gives "None".
                            switch ((int)DISPLAYSOURCE_FB  .Value)
                            { 
                                case ( 0 ) : 
                                
                                    {
                                    __context__.SourceCodeLine = 350;
                                    HOSTMETTING_FB  .UpdateValue ( "RoomPC"  ) ; 
                                    break ; 
                                    }
                                
                                case ( 1 ) : 
                                
                                    {
                                    __context__.SourceCodeLine = 354;
                                    HOSTMETTING_FB  .UpdateValue ( "Laptop USB-C"  ) ; 
                                    break ; 
                                    }
                                
                                case ( 2 ) : 
                                
                                    {
                                    __context__.SourceCodeLine = 358;
                                    HOSTMETTING_FB  .UpdateValue ( "Laptop HDMI"  ) ; 
                                    break ; 
                                    }
                                
                                default : 
                                
                                    {
                                    __context__.SourceCodeLine = 362;
                                    HOSTMETTING_FB  .UpdateValue ( "None"  ) ; 
                                    break ; 
                                    }
                            
                            }
                            
                            } 
                        
                        else 
                            { 
                            __context__.SourceCodeLine = 368;
                            HOSTMETTING_FB  .UpdateValue ( "Custom HDMI/USB Routing"  ) ; 
                            } 
                        
                        }
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 374;
                    // An ACK to REBOOT only produces a trace; IREADY is still set to 1 below, so
                    // queued commands go out straight after it.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "REBOOT" , MCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 376;
                        if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                            { 
                            __context__.SourceCodeLine = 376;
                            Trace( "Please Wait unit is rebooting") ; 
                            } 
                        
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 378;
                        // After an ACK to RSTR the module waits 400 hundredths of a second (4
                        // seconds) before the follow-up commands in the first wait-label callback.
                        if ( Functions.TestForTrue  ( ( Functions.Find( "RSTR" , MCOMMAND ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 380;
                            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                                { 
                                __context__.SourceCodeLine = 380;
                                Trace( "Factory Reset please wait, will re-enable Telnet if control mode is IP") ; 
                                } 
                            
                            __context__.SourceCodeLine = 381;
                            // The wait label is fixed, so a second RSTR ACK inside the 4 seconds
                            // deals with an already pending wait of that name rather than a new
                            // independent one.
                            CreateWait ( "__SPLS_TMPVAR__WAITLABEL_0__" , 400 , __SPLS_TMPVAR__WAITLABEL_0___Callback ) ; 
                            
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 390;
                            // PRIORHOSTMEETING and CECPOWER ACKs skip the delayed STATUS re-read
                            // that other set commands get; the inner test with a trailing space
                            // matches only the set form "PRIORHOSTMEETING n".
                            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.Find( "PRIORHOSTMEETING" , MCOMMAND )) || Functions.TestForTrue ( Functions.Find( "CECPOWER" , MCOMMAND )) )))  ) 
                                { 
                                __context__.SourceCodeLine = 392;
                                if ( Functions.TestForTrue  ( ( Functions.Find( "PRIORHOSTMEETING " , MCOMMAND ))  ) ) 
                                    {
                                    __context__.SourceCodeLine = 393;
                                    // Copies the analog input as it stands at the time of the ACK
                                    // into the feedback, instead of waiting for a status reply to
                                    // report it.
                                    HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( HOSTMEETINGPRIORITY  .UshortValue ) ; }
                                
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 395;
                                // The trailing space matches only the set commands "SCALER 0 n"
                                // and "SCALER 1 n"; the ACK of a query ("SCALER 0") takes the path
                                // of the other commands below.
                                if ( Functions.TestForTrue  ( ( Functions.Find( "SCALER 0 " , MCOMMAND ))  ) ) 
                                    { 
                                    __context__.SourceCodeLine = 397;
                                    // Takes the single character at position 10 of the command.
                                    // Example: "SCALER 0 1\r\n" has S at 1, the selector 0 at 8, a
                                    // space at 9 and the value 1 at 10, so the feedback becomes 1;
                                    // a two-digit value would be cut to its first digit.
                                    DISPLAYSCALER_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( MCOMMAND , (int)( 10 ) , (int)( 1 ) ) ) ) ; 
                                    } 
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 399;
                                    if ( Functions.TestForTrue  ( ( Functions.Find( "SCALER 1 " , MCOMMAND ))  ) ) 
                                        { 
                                        __context__.SourceCodeLine = 401;
                                        SHARESCALER_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( MCOMMAND , (int)( 10 ) , (int)( 1 ) ) ) ) ; 
                                        } 
                                    
                                    else 
                                        { 
                                        __context__.SourceCodeLine = 405;
                                        // Every other acknowledged command is followed, 0.5
                                        // seconds later, by a STATUS query so the feedback
                                        // reflects what the device now reports. Example: the ACK
                                        // to "OPMODE 2" leads to a status reply that updates
                                        // OPERATIONMODE_FB.
                                        CreateWait ( "__SPLS_TMPVAR__WAITLABEL_1__" , 50 , __SPLS_TMPVAR__WAITLABEL_1___Callback ) ; 
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    }
                
                __context__.SourceCodeLine = 412;
                // Every line starting with ACK frees the link, whichever inner branch was taken.
                IREADY = (ushort) (1);
                } 
            
            else 
                {
                __context__.SourceCodeLine = 414;
                // Data lines of a STATUS reply. They leave IREADY at 0, so the link stays busy
                // until the ACK, a NACK or the timeout ends the reply.
                if ( Functions.TestForTrue  ( ( Functions.Find( "STATUS" , MCOMMAND ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 418;
                    START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                    __context__.SourceCodeLine = 419;
                    // START is the first character after the first '=', and END is the length of
                    // the value once the trailing CR LF is excluded. Example: "MAJOR=2\r\n" has
                    // length 9 and '=' at 6, so START is 7 and END is 9 - 7 - 1 = 1, giving "2". A
                    // line without '=' gives START 1 and the whole line minus CR LF.
                    END = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                    __context__.SourceCodeLine = 423;
                    // Anchored to the start of the line; the value fills SMAJOR, which holds at
                    // most 2 characters, and is used only when an ACK with the status flag builds
                    // the firmware text.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "MAJOR" , S ) == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 424;
                        SMAJOR  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; }
                    
                    __context__.SourceCodeLine = 425;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "MINOR" , S ) == 1 ))  ) ) 
                        {
                        __context__.SourceCodeLine = 426;
                        SMINOR  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; }
                    
                    __context__.SourceCodeLine = 427;
                    // Matched anywhere in the line. The cached SMAC is compared first so
                    // MAC_ADDRESS is written only on a change; SMAC holds at most 17 characters.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "MAC" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 429;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SMAC != Functions.Mid( S , (int)( START ) , (int)( END ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 431;
                            SMAC  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                            __context__.SourceCodeLine = 432;
                            MAC_ADDRESS  .UpdateValue ( SMAC  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 435;
                    // Matched with the '=' included; SIP caches the value, up to 15 characters,
                    // and IP_ADDRESS is driven only when it differs.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "IP=" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 437;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SIP != Functions.Mid( S , (int)( START ) , (int)( END ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 439;
                            SIP  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                            __context__.SourceCodeLine = 440;
                            IP_ADDRESS  .UpdateValue ( SIP  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 443;
                    // SSUBNETMEM and SGATEWAYMEM below work the same way as SIP, each caching up
                    // to 15 characters and updating its output only on change.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "SUBNET" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 445;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SSUBNETMEM != Functions.Mid( S , (int)( START ) , (int)( END ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 447;
                            SSUBNETMEM  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                            __context__.SourceCodeLine = 448;
                            IP_SUBNET  .UpdateValue ( SSUBNETMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 451;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "GATEWAY" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 453;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SGATEWAYMEM != Functions.Mid( S , (int)( START ) , (int)( END ) ) ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 455;
                            SGATEWAYMEM  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                            __context__.SourceCodeLine = 456;
                            IP_GATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 459;
                    // The operation mode reported here is what the switch-mode and priority input
                    // handlers check for the value 2 before they send anything.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "OPMODE=" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 461;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 462;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != OPERATIONMODE_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 463;
                            OPERATIONMODE_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 465;
                    // Anchored to position 1 because "PRIORUSBHOST=" also contains "USBHOST="; a
                    // search anywhere would let the priority line overwrite the host value. The
                    // DISPLAYSRC= and SHARESRC= tests below are anchored for the same reason.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "USBHOST=" , S ) == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 467;
                        IUSBHOST = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 468;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USB_HOST_FB  .Value != IUSBHOST ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 470;
                            USB_HOST_FB  .Value = (ushort) ( IUSBHOST ) ; 
                            __context__.SourceCodeLine = 471;
                            // Marks the host text for rebuilding when the closing ACK of this
                            // status reply arrives.
                            ICTRLSCHANGED = (ushort) (1);
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 474;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "DISPLAYSRC=" , S ) == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 476;
                        // IDISPLAYSRC keeps the raw reported number for the host comparison,
                        // separate from the output.
                        IDISPLAYSRC = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 477;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DISPLAYSOURCE_FB  .Value != IDISPLAYSRC ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 479;
                            DISPLAYSOURCE_FB  .Value = (ushort) ( IDISPLAYSRC ) ; 
                            __context__.SourceCodeLine = 480;
                            ICTRLSCHANGED = (ushort) (1);
                            } 
                        
                        } 
                    
                    __context__.SourceCodeLine = 483;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Find( "SHARESRC=" , S ) == 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 485;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 486;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != SHARESOURCE_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 487;
                            SHARESOURCE_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 490;
                    // Unanchored; "USBHOSTSWMODE" does not contain "USBHOST=", so the anchored
                    // test above does not also fire for this line.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBHOSTSWMODE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 492;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 493;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != USBSWITCHMODE_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 494;
                            USBSWITCHMODE_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 496;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "SHARESWMODE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 498;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 499;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != SHARESWITCHMODE_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 500;
                            SHARESWITCHMODE_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 502;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "DISPLAYSWMODE" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 504;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 505;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != DISPLAYSWITCHMODE_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 506;
                            DISPLAYSWITCHMODE_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 508;
                    // The three priority fields are matched anywhere in the line and written only
                    // when the number differs from the output.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "PRIORDISPLAYSRC" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 510;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 511;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != DISPLAYPRIORITY_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 512;
                            DISPLAYPRIORITY_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 514;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "PRIORSHARESRC" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 516;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 517;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != SHAREPRIORITY_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 518;
                            SHAREPRIORITY_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 520;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "PRIORUSBHOST" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 522;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 523;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IVALUE != USBPRIORITY_FB  .Value ))  ) ) 
                            {
                            __context__.SourceCodeLine = 524;
                            USBPRIORITY_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 526;
                    // Text fields go to SVIDEOMEM slots 1 to 3, one per source, and each output is
                    // driven only when its cached text changes; slot 0 is not used.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.Find( "LAPTOP-USBC" , S )) && Functions.TestForTrue ( Functions.BoolToInt( SVIDEOMEM [ 1 ] != Functions.Mid( S , (int)( START ) , (int)( END ) ) )) )))  ) 
                        { 
                        __context__.SourceCodeLine = 528;
                        SVIDEOMEM [ 1 ]  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                        __context__.SourceCodeLine = 529;
                        USBC_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 1 ]  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 531;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.Find( "LAPTOP-HDMI" , S )) && Functions.TestForTrue ( Functions.BoolToInt( SVIDEOMEM [ 2 ] != Functions.Mid( S , (int)( START ) , (int)( END ) ) )) )))  ) 
                        { 
                        __context__.SourceCodeLine = 533;
                        SVIDEOMEM [ 2 ]  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                        __context__.SourceCodeLine = 534;
                        LAPTOP_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 2 ]  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 537;
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.Find( "ROOMPC" , S )) && Functions.TestForTrue ( Functions.BoolToInt( SVIDEOMEM [ 3 ] != Functions.Mid( S , (int)( START ) , (int)( END ) ) )) )))  ) 
                        { 
                        __context__.SourceCodeLine = 539;
                        SVIDEOMEM [ 3 ]  .UpdateValue ( Functions.Mid( S , (int)( START ) , (int)( END ) )  ) ; 
                        __context__.SourceCodeLine = 540;
                        ROOMPC_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 3 ]  ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 542;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBC4K60EN" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 544;
                        // IUSBSSMODE stores the reported value so the USBC4K60EN push can send the
                        // opposite of what the device last reported.
                        IUSBSSMODE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 545;
                        USBC4K60EN_FB  .Value = (int) ( IUSBSSMODE ) ; 
                        } 
                    
                    __context__.SourceCodeLine = 547;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "CECPASSTHROUGHEN" , S ))  ) ) 
                        {
                        __context__.SourceCodeLine = 548;
                        // The digital feedback is also the basis of the CEC passthrough push,
                        // which sends its inverse.
                        CECPASSTHOUGH_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; }
                    
                    __context__.SourceCodeLine = 549;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "AUTOHDMICECPWR" , S ))  ) ) 
                        {
                        __context__.SourceCodeLine = 550;
                        AUTOHDMICECPOWER_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; }
                    
                    __context__.SourceCodeLine = 552;
                    // USBDEVEN0 to USBDEVEN3 feed the four USB device power outputs for the room
                    // PC, USB-C laptop, HDMI laptop and no-host cases, in the same order as the
                    // "USBDEVEN n" commands the analog inputs send.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBDEVEN0" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 554;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 555;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USBDEVICEPOWER_ROOMPC_FB  .Value != IVALUE ))  ) ) 
                            {
                            __context__.SourceCodeLine = 556;
                            USBDEVICEPOWER_ROOMPC_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 558;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBDEVEN1" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 560;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 561;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USBDEVICEPOWER_LUSBC_FB  .Value != IVALUE ))  ) ) 
                            {
                            __context__.SourceCodeLine = 562;
                            USBDEVICEPOWER_LUSBC_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 564;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBDEVEN2" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 566;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 567;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USBDEVICEPOWER_LHDMI_FB  .Value != IVALUE ))  ) ) 
                            {
                            __context__.SourceCodeLine = 568;
                            USBDEVICEPOWER_LHDMI_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 570;
                    if ( Functions.TestForTrue  ( ( Functions.Find( "USBDEVEN3" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 572;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 573;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USBDEVICEPOWER_NOHOST_FB  .Value != IVALUE ))  ) ) 
                            {
                            __context__.SourceCodeLine = 574;
                            USBDEVICEPOWER_NOHOST_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        } 
                    
                    __context__.SourceCodeLine = 576;
                    // Also matched anywhere, so the set command's ACK path and this status path
                    // both write the host meeting priority output.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "PRIORHOSTMEETING" , S ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 578;
                        IVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; 
                        __context__.SourceCodeLine = 579;
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( HOSTMEETINGPRIORITY_FB  .Value != IVALUE ))  ) ) 
                            {
                            __context__.SourceCodeLine = 580;
                            HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( IVALUE ) ; }
                        
                        }
                    
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 587;
                    // Data lines answering a SCALER query or set command; only lines containing
                    // ENABLE change the scaler feedback, and like the STATUS branch this one
                    // leaves IREADY at 0 until the ACK.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "SCALER 0" , MCOMMAND ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 589;
                        START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                        __context__.SourceCodeLine = 590;
                        END = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                        __context__.SourceCodeLine = 592;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLE" , S ))  ) ) 
                            {
                            __context__.SourceCodeLine = 593;
                            // The value after '=' is parsed with the same START and END rule as
                            // status lines.
                            DISPLAYSCALER_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; }
                        
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 595;
                        if ( Functions.TestForTrue  ( ( Functions.Find( "SCALER 1" , MCOMMAND ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 597;
                            START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                            __context__.SourceCodeLine = 598;
                            END = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                            __context__.SourceCodeLine = 600;
                            if ( Functions.TestForTrue  ( ( Functions.Find( "ENABLE" , S ))  ) ) 
                                {
                                __context__.SourceCodeLine = 601;
                                SHARESCALER_FB  .Value = (int) ( Functions.Atoi( Functions.Mid( S , (int)( START ) , (int)( END ) ) ) ) ; }
                            
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 605;
                            // Any data line for any other command frees the link at once. Example:
                            // lines answering VERSION are not parsed but each one makes IREADY 1,
                            // so the tail below sends the next queued command.
                            IREADY = (ushort) (1);
                            }
                        
                        }
                    
                    }
                
                }
            
            }
            
        __context__.SourceCodeLine = 609;
        // Tail run for every line: once the link is free, either the oldest queued command goes
        // out or, with the queue empty, the poll delay starts.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IREADY == 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 611;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( !( INEXTSTORE == INEXTSEND ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 613;
                // Passing the head slot itself makes SENDSTORECOMMAND take its second path, which
                // sends that slot and advances INEXTSEND.
                SENDSTORECOMMAND (  __context__ , SQUEUE[ INEXTSEND ] ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 617;
                // Polling becomes possible only 2 seconds after an idle reply, and only if no
                // command is sent in between.
                FPOLLTIMEOUT (  __context__  ) ; 
                }
            
            }
        
        
        }
    
    /// <summary>
    /// Runs 4 seconds after an RSTR ACK. In IP mode it first sends TELNETEN 1, then STATUS; the
    /// second call finds IREADY at 0 and is queued behind the first.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_0___CallbackFn( object stateInfo )
    {
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 383;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( COMMMODE  == "IP") )  ) ) 
                { 
                __context__.SourceCodeLine = 384;
                SENDSTORECOMMAND (  __context__ , (CrestronString)"TELNETEN 1\r\n" ) ; 
                } 
            
            __context__.SourceCodeLine = 386;
            SENDSTORECOMMAND (  __context__ , (CrestronString)"STATUS\r\n" ) ; 
            __context__.SourceCodeLine = 387;
            // Raised after the STATUS command is handed over, so the ACK that ends its reply
            // rebuilds the summary text.
            ISTATUSREQUEST = (ushort) (1);
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
        }
        
    /// <summary>
    /// Runs 0.5 seconds after a generic set-command ACK and re-reads the whole status so the
    /// feedback matches the device.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_1___CallbackFn( object stateInfo )
    {
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 407;
            SENDSTORECOMMAND (  __context__ , (CrestronString)"STATUS\r\n" ) ; 
            __context__.SourceCodeLine = 408;
            ISTATUSREQUEST = (ushort) (1);
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
        }
        
    /// <summary>
    /// Schedules the socket check 2 seconds after a status event; the status handler cancels any
    /// earlier pending check first, so only the latest one runs.
    /// </summary>
    private void CHECKSOCKETSTATUS (  SplusExecutionContext __context__ )  { 
        __context__.SourceCodeLine = 626;
        CreateWait ( "TELNETDELAY" , 200 , TELNETDELAY_Callback ) ; 
        }
        
    
    /// <summary>
    /// On a connected socket it queries both scalers, since their states arrive through "SCALER 0"
    /// and "SCALER 1" replies rather than in the status data handled here; otherwise it retries the
    /// connection.
    /// </summary>
    public void TELNETDELAY_CallbackFn( object stateInfo )
    {
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 628;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( TCPCLIENT.SocketStatus == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 630;
                SENDSTORECOMMAND (  __context__ , (CrestronString)"SCALER 0\r\n" ) ; 
                __context__.SourceCodeLine = 631;
                // Sent straight after the first query, so it normally finds the link busy and is
                // queued until the first reply frees it.
                SENDSTORECOMMAND (  __context__ , (CrestronString)"SCALER 1\r\n" ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 636;
                // Reconnects to the IP parameter on port 23; each socket status event this causes
                // schedules another check.
                Functions.SocketConnectClient ( TCPCLIENT , IP , (ushort)( 23 ) , (ushort)( 0 )) ; 
                }
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
        
        }
        
    /// <summary>
    /// Mirrors every socket status change to the analog output and restarts the delayed check while
    /// the module is enabled.
    /// </summary>
    object TCPCLIENT_OnSocketStatus_0 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
                __context__.SourceCodeLine = 642;
                TELNETSOCKETSTATUS_FB  .Value = (ushort) ( TCPCLIENT.SocketStatus ) ; 
                __context__.SourceCodeLine = 643;
                // Cancelling first keeps at most one TELNETDELAY pending, timed from the most
                // recent status change.
                CancelWait ( "TELNETDELAY"  ) ; 
                __context__.SourceCodeLine = 644;
                if ( Functions.TestForTrue  ( ( MODULE_ENABLE  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 645;
                    CHECKSOCKETSTATUS (  __context__  ) ; }
                
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
    }
    
    /// <summary>
    /// Splits whatever has arrived into CR LF terminated lines and parses each in turn, so a burst
    /// of several lines is handled in one event.
    /// </summary>
    object TCPCLIENT_OnSocketReceive_1 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SocketEventInfo __SocketInfo__ = (Crestron.Logos.SplusObjects.SocketEventInfo)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SocketInfo__);
            
            CrestronString TEMP;
            // Each line is copied into a local string of at most 300 characters before parsing.
            TEMP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 300, this );
            
            
            __context__.SourceCodeLine = 655;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Length( TCPCLIENT.SocketRxBuf ) > 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 657;
                // Gather takes text up to and including the CR LF, which is why the parser
                // subtracts one more character when it computes the value length.
                TEMP  .UpdateValue ( Functions.Gather ( "\r\n" , TCPCLIENT.SocketRxBuf )  ) ; 
                __context__.SourceCodeLine = 658;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 658;
                    Trace( "Telnet Received= {0}", TEMP ) ; }
                
                __context__.SourceCodeLine = 659;
                STATUSPARSER (  __context__ , TEMP) ; 
                __context__.SourceCodeLine = 655;
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SocketInfo__ ); }
        return this;
    }
    
    /// <summary>
    /// Serial counterpart of the socket receive handler, splitting RX$ into lines and parsing each
    /// into the shared SLINES string of up to 500 characters.
    /// </summary>
    object RX__DOLLAR___OnChange_2 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 669;
            while ( Functions.TestForTrue  ( ( Functions.BoolToInt( Functions.Length( RX__DOLLAR__ ) > 0 ))  ) ) 
                { 
                __context__.SourceCodeLine = 671;
                SLINES  .UpdateValue ( Functions.Gather ( "\r\n" , RX__DOLLAR__ )  ) ; 
                __context__.SourceCodeLine = 672;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    {
                    __context__.SourceCodeLine = 672;
                    Trace( "Serial Received= {0}", SLINES ) ; }
                
                __context__.SourceCodeLine = 673;
                STATUSPARSER (  __context__ , SLINES) ; 
                __context__.SourceCodeLine = 669;
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// Formats the analog value as a signed decimal after a cast to short, so 2 gives "OPMODE
    /// 2\r\n" and values above 32767 would print negative.
    /// </summary>
    object OPERATIONMODE_OnChange_3 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 679;
                // STEMPCOMMAND is one shared scratch string used by every handler that formats a
                // command.
                MakeString ( STEMPCOMMAND , "OPMODE {0:d}\r\n", (short)( OPERATIONMODE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 680;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// Sends "HOSTMEETING n" for any value, with no range check.
    /// </summary>
    object HOSTMETTING_OnChange_4 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 684;
                MakeString ( STEMPCOMMAND , "HOSTMEETING {0:d}\r\n", (short)( HOSTMETTING  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 685;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYSOURCE_OnChange_5 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 689;
            // Values 0 to 3 are sent; anything higher, for example 9, is ignored without a trace.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( DISPLAYSOURCE  .UshortValue < 4 ))  ) ) 
                { 
                __context__.SourceCodeLine = 691;
                MakeString ( STEMPCOMMAND , "DISPLAYSRC {0:d}\r\n", (short)( DISPLAYSOURCE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 692;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object SHARESOURCE_OnChange_6 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 697;
            // Same range filter as the display source: only 0 to 3 become a "SHARESRC n" command.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( SHARESOURCE  .UshortValue < 4 ))  ) ) 
                { 
                __context__.SourceCodeLine = 699;
                MakeString ( STEMPCOMMAND , "SHARESRC {0:d}\r\n", (short)( SHARESOURCE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 700;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USB_HOST_OnChange_7 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 705;
            // Same 0 to 3 filter for "USBHOST n"; the reply and follow-up status then update
            // USB_HOST_FB and, if it changed, the host text.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( USB_HOST  .UshortValue < 4 ))  ) ) 
                { 
                __context__.SourceCodeLine = 707;
                MakeString ( STEMPCOMMAND , "USBHOST {0:d}\r\n", (short)( USB_HOST  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 708;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// Sends "PRIORHOSTMEETING n" without a range check; its ACK copies this input to the feedback
    /// without a status re-read.
    /// </summary>
    object HOSTMEETINGPRIORITY_OnChange_8 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 714;
                MakeString ( STEMPCOMMAND , "PRIORHOSTMEETING {0:d}\r\n", (short)( HOSTMEETINGPRIORITY  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 715;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBSWITCHMODE_OnChange_9 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 721;
            // Accepted only while the last reported operation mode is 2. Until a status reply
            // reports OPMODE the feedback holds 9 from start-up, so this and the four handlers
            // below refuse every change.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 723;
                MakeString ( STEMPCOMMAND , "USBHOSTSWMODE {0:d}\r\n", (short)( USBSWITCHMODE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 724;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 726;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 727;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBPRIORITY_OnChange_10 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 731;
            // Same operation-mode gate as the switch-mode handler; a refused change is not stored
            // and is lost.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 733;
                MakeString ( STEMPCOMMAND , "PRIORUSBHOST {0:d}\r\n", (short)( USBPRIORITY  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 734;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 736;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 737;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYSWITCHMODE_OnChange_11 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 741;
            // Display switch mode is sent only in operation mode 2, otherwise traced when DEBUG is
            // high.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 743;
                MakeString ( STEMPCOMMAND , "DISPLAYSWMODE {0:d}\r\n", (short)( DISPLAYSWITCHMODE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 744;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 746;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 747;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYPRIORITY_OnChange_12 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 751;
            // Display priority follows the same gate, sending "PRIORDISPLAYSRC n" only in
            // operation mode 2.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 753;
                MakeString ( STEMPCOMMAND , "PRIORDISPLAYSRC {0:d}\r\n", (short)( DISPLAYPRIORITY  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 754;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 756;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 757;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object SHARESWITCHMODE_OnChange_13 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 761;
            // Share switch mode follows the same gate, sending "SHARESWMODE n" only in operation
            // mode 2.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 763;
                MakeString ( STEMPCOMMAND , "SHARESWMODE {0:d}\r\n", (short)( SHARESWITCHMODE  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 764;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 766;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 767;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object SHAREPRIORITY_OnChange_14 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 771;
            // Share priority follows the same gate, sending "PRIORSHARESRC n" only in operation
            // mode 2.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ))  ) ) 
                { 
                __context__.SourceCodeLine = 773;
                MakeString ( STEMPCOMMAND , "PRIORSHARESRC {0:d}\r\n", (short)( SHAREPRIORITY  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 774;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 776;
                if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                    { 
                    __context__.SourceCodeLine = 777;
                    Trace( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// A POLL push is the only trigger for periodic status queries, and POLLING ignores it unless
    /// READYTOPOLL is set.
    /// </summary>
    object POLL_OnPush_15 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 781;
            POLLING (  __context__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object REBOOT_OnPush_16 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 785;
            // The ACK to this command is recognised in the parser by REBOOT in MCOMMAND and only
            // traced.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"REBOOT\r\n" ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object FACTORYDEFAULT_OnPush_17 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 789;
            // RSTR's ACK starts the 4-second wait after which Telnet is re-enabled in IP mode and
            // the status is read again.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"RSTR\r\n" ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object VERSION_OnPush_18 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 793;
            // MCOMMAND "VERSION" contains no "STATUS", so its data lines go to the parser's last
            // branch and each frees the link; the flag set below makes the ACK rebuild the
            // firmware text from the stored major and minor parts.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"VERSION\r\n" ) ; 
            __context__.SourceCodeLine = 794;
            ISTATUSREQUEST = (ushort) (1);
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object STATUS_OnPush_19 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 798;
            // Same query as POLLING, but sent on every push without waiting for READYTOPOLL.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"STATUS\r\n" ) ; 
            __context__.SourceCodeLine = 799;
            ISTATUSREQUEST = (ushort) (1);
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object HOST_BUTTON_OnPush_20 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 803;
            // Its ACK takes the generic path, so a STATUS re-read follows 0.5 seconds later.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"HOSTBUTTON\r\n" ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBC4K60EN_OnPush_21 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 807;
            // Runs on the rising edge only, so a press and its release send one command. Each press
            // flips the last reported mode and sends the flipped value.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( IUSBSSMODE == 1 ))  ) ) 
                {
                __context__.SourceCodeLine = 807;
                IUSBSSMODE = (ushort) (0);
                } 
            
            else 
                {
                __context__.SourceCodeLine = 807;
                IUSBSSMODE = (ushort) (1);
                }
            
            __context__.SourceCodeLine = 809;
            // Example: a last reported mode of 1 becomes 0 and "USBC4K60EN 0\r\n" is sent.
            // IUSBSSMODE changes at once even if the command is queued or dropped, until a status
            // reply overwrites it.
            MakeString ( STEMPCOMMAND , "USBC4K60EN {0:d}\r\n", (short)( IUSBSSMODE ) ) ; 
            __context__.SourceCodeLine = 810;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// Bound to OnDigitalChange, so it runs on both the rising and the falling edge.
    /// </summary>
    object MODULE_ENABLE_OnChange_22 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 814;
            // Resetting IREADY and setting both indexes to 1 frees the link and empties the queue
            // on either edge.
            IREADY = (ushort) (1);
            __context__.SourceCodeLine = 815;
            INEXTSEND = (ushort) (1);
            __context__.SourceCodeLine = 816;
            INEXTSTORE = (ushort) (1);
            __context__.SourceCodeLine = 817;
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 819;
            // Only an enable in IP mode connects; the socket status event that follows schedules
            // the first scaler queries.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt (MODULE_ENABLE  .Value == 1)) && Functions.TestForTrue ( Functions.BoolToInt (COMMMODE  == "IP") ))))  ) 
                { 
                __context__.SourceCodeLine = 821;
                Functions.SocketConnectClient ( TCPCLIENT , IP , (ushort)( 23 ) , (ushort)( 0 )) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 825;
                // Runs on a disable and also on an enable in Serial mode.
                Functions.SocketDisconnectClient ( TCPCLIENT ) ; 
                }
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYCECPOWERON_OnPush_23 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 830;
            // CECPOWER ACKs free the link without a status re-read.
            SENDSTORECOMMAND (  __context__ , (CrestronString)"CECPOWER 1\r\n" ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYCECPOWEROFF_OnPush_24 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 834;
            SENDSTORECOMMAND (  __context__ , (CrestronString)"CECPOWER 0\r\n" ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object CECPASSTHOUGH_OnPush_25 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 838;
            // Functions.Not turns 1 into 0 and 0 into 1, so with the feedback at 1 the push sends
            // "CECPASSTHROUGHEN 0\r\n"; the ACK's delayed STATUS then updates the feedback.
            MakeString ( STEMPCOMMAND , "CECPASSTHROUGHEN {0:d}\r\n", (short)( Functions.Not( CECPASSTHOUGH_FB  .Value ) ) ) ; 
            __context__.SourceCodeLine = 839;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object AUTOHDMICECPOWER_OnPush_26 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 843;
            // Bound to the rising edge, so a press and its release send one toggle, based on the
            // feedback at that moment.
            MakeString ( STEMPCOMMAND , "AUTOHDMICECPWR {0:d}\r\n", (short)( Functions.Not( AUTOHDMICECPOWER_FB  .Value ) ) ) ; 
            __context__.SourceCodeLine = 844;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBDEVICEPOWER_ROOMPC_OnChange_27 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 848;
                // The USB device power inputs each send "USBDEVEN" with their own index, 0 for the
                // room PC here, and are confirmed by the matching USBDEVENn status field.
                MakeString ( STEMPCOMMAND , "USBDEVEN 0 {0:d}\r\n", (short)( USBDEVICEPOWER_ROOMPC  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 849;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBDEVICEPOWER_LUSBC_OnChange_28 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 853;
                // Index 1 goes with the USB-C laptop feedback.
                MakeString ( STEMPCOMMAND , "USBDEVEN 1 {0:d}\r\n", (short)( USBDEVICEPOWER_LUSBC  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 854;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBDEVICEPOWER_LHDMI_OnChange_29 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 859;
                // Index 2 goes with the HDMI laptop feedback.
                MakeString ( STEMPCOMMAND , "USBDEVEN 2 {0:d}\r\n", (short)( USBDEVICEPOWER_LHDMI  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 860;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object USBDEVICEPOWER_NOHOST_OnChange_30 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 864;
                // Index 3 goes with the no-host feedback.
                MakeString ( STEMPCOMMAND , "USBDEVEN 3 {0:d}\r\n", (short)( USBDEVICEPOWER_NOHOST  .UshortValue ) ) ; 
                __context__.SourceCodeLine = 865;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object DISPLAYSCALER_OnPush_31 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 869;
                // Sends the inverse of the display scaler feedback; its ACK sets the feedback from
                // the digit in the sent command without a status re-read.
                MakeString ( STEMPCOMMAND , "SCALER 0 {0:d}\r\n", (short)( Functions.Not( DISPLAYSCALER_FB  .Value ) ) ) ; 
                __context__.SourceCodeLine = 870;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    object SHARESCALER_OnPush_32 ( Object __EventInfo__ )
    {
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
                __context__.SourceCodeLine = 874;
                // Same toggle for selector 1, whose ACK sets SHARESCALER_FB from the same digit
                // position.
                MakeString ( STEMPCOMMAND , "SCALER 1 {0:d}\r\n", (short)( Functions.Not( SHARESCALER_FB  .Value ) ) ) ; 
                __context__.SourceCodeLine = 875;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
    }
    
    /// <summary>
    /// Start-up code run once: it waits for initialization, frees the link, empties the queue and
    /// sets the feedback outputs to 9 until the device reports real values.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            
            __context__.SourceCodeLine = 883;
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 885;
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 887;
            // IREADY 1 with both indexes 1 means link free and queue empty.
            IREADY = (ushort) (1);
            __context__.SourceCodeLine = 888;
            INEXTSEND = (ushort) (1);
            __context__.SourceCodeLine = 889;
            INEXTSTORE = (ushort) (1);
            __context__.SourceCodeLine = 891;
            // Both start at the same value, so they compare equal until a status reply reports
            // either one.
            IDISPLAYSRC = (ushort) (5);
            __context__.SourceCodeLine = 892;
            IUSBHOST = (ushort) (5);
            __context__.SourceCodeLine = 893;
            // Empties every slot of the ring, including the unused slot 0.
            Functions.SetArray( SQUEUE , "" ); 
            __context__.SourceCodeLine = 895;
            // In Serial mode the first POLL push can query at once; in IP mode polling waits until
            // WTIMEOUT or POLLDELAY raises READYTOPOLL.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( COMMMODE  == "Serial") )  ) ) 
                {
                __context__.SourceCodeLine = 896;
                READYTOPOLL = (ushort) (1);}
            
            __context__.SourceCodeLine = 898;
            DISPLAYSOURCE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 899;
            SHARESOURCE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 900;
            USB_HOST_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 901;
            HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 902;
            // With the mode feedback at 9 the switch-mode and priority handlers refuse all input
            // until a status reply reports the mode.
            OPERATIONMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 903;
            USBSWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 904;
            USBPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 905;
            DISPLAYSWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 906;
            DISPLAYPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 907;
            SHARESWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 908;
            SHAREPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 909;
            USBDEVICEPOWER_ROOMPC_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 910;
            USBDEVICEPOWER_LUSBC_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 911;
            USBDEVICEPOWER_LHDMI_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 912;
            USBDEVICEPOWER_NOHOST_FB  .Value = (ushort) ( 9 ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__; 
        }
        
    /// <summary>
    /// Creates the strings, arrays, socket and signals, registers each signal under its join index
    /// and binds every handler and wait callback; all of it must exist before FunctionMain and any
    /// event touches the fields.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        LASTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SLINES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        STEMPCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        MCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        // SFIRMVERSION and SFIRMMEM hold 5 characters, enough for two 2-character parts joined by
        // a dot.
        SFIRMVERSION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        SMAC  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 17, this );
        SIP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SFIRMMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        SSUBNETMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SGATEWAYMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SMAJOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        SMINOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        // Four video strings, but the parser uses only slots 1 to 3.
        SVIDEOMEM  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
            SVIDEOMEM [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        // 21 entries so the ring can use slots 1 to 20 directly by index; slot 0 is never read or
        // written by the queue logic, and each slot holds up to 1024 characters.
        SQUEUE  = new CrestronString[ 21 ];
        for( uint i = 0; i < 21; i++ )
            SQUEUE [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1024, this );
        
        // The socket receive buffer holds 1024 bytes, from which the receive handler gathers
        // lines.
        TCPCLIENT = new Crestron.Logos.SplusObjects.SplusTcpClient( 1024, this );
        
        MODULE_ENABLE = new Crestron.Logos.SplusObjects.DigitalInput( MODULE_ENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( MODULE_ENABLE__DigitalInput__, MODULE_ENABLE );
        
        HOST_BUTTON = new Crestron.Logos.SplusObjects.DigitalInput( HOST_BUTTON__DigitalInput__, this );
        m_DigitalInputList.Add( HOST_BUTTON__DigitalInput__, HOST_BUTTON );
        
        FACTORYDEFAULT = new Crestron.Logos.SplusObjects.DigitalInput( FACTORYDEFAULT__DigitalInput__, this );
        m_DigitalInputList.Add( FACTORYDEFAULT__DigitalInput__, FACTORYDEFAULT );
        
        REBOOT = new Crestron.Logos.SplusObjects.DigitalInput( REBOOT__DigitalInput__, this );
        m_DigitalInputList.Add( REBOOT__DigitalInput__, REBOOT );
        
        VERSION = new Crestron.Logos.SplusObjects.DigitalInput( VERSION__DigitalInput__, this );
        m_DigitalInputList.Add( VERSION__DigitalInput__, VERSION );
        
        STATUS = new Crestron.Logos.SplusObjects.DigitalInput( STATUS__DigitalInput__, this );
        m_DigitalInputList.Add( STATUS__DigitalInput__, STATUS );
        
        USBC4K60EN = new Crestron.Logos.SplusObjects.DigitalInput( USBC4K60EN__DigitalInput__, this );
        m_DigitalInputList.Add( USBC4K60EN__DigitalInput__, USBC4K60EN );
        
        DISPLAYSCALER = new Crestron.Logos.SplusObjects.DigitalInput( DISPLAYSCALER__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYSCALER__DigitalInput__, DISPLAYSCALER );
        
        SHARESCALER = new Crestron.Logos.SplusObjects.DigitalInput( SHARESCALER__DigitalInput__, this );
        m_DigitalInputList.Add( SHARESCALER__DigitalInput__, SHARESCALER );
        
        DISPLAYCECPOWERON = new Crestron.Logos.SplusObjects.DigitalInput( DISPLAYCECPOWERON__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYCECPOWERON__DigitalInput__, DISPLAYCECPOWERON );
        
        DISPLAYCECPOWEROFF = new Crestron.Logos.SplusObjects.DigitalInput( DISPLAYCECPOWEROFF__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYCECPOWEROFF__DigitalInput__, DISPLAYCECPOWEROFF );
        
        CECPASSTHOUGH = new Crestron.Logos.SplusObjects.DigitalInput( CECPASSTHOUGH__DigitalInput__, this );
        m_DigitalInputList.Add( CECPASSTHOUGH__DigitalInput__, CECPASSTHOUGH );
        
        AUTOHDMICECPOWER = new Crestron.Logos.SplusObjects.DigitalInput( AUTOHDMICECPOWER__DigitalInput__, this );
        m_DigitalInputList.Add( AUTOHDMICECPOWER__DigitalInput__, AUTOHDMICECPOWER );
        
        POLL = new Crestron.Logos.SplusObjects.DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        DEBUG = new Crestron.Logos.SplusObjects.DigitalInput( DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
        
        DEVICECONNECTED_FB = new Crestron.Logos.SplusObjects.DigitalOutput( DEVICECONNECTED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( DEVICECONNECTED_FB__DigitalOutput__, DEVICECONNECTED_FB );
        
        USBC4K60EN_FB = new Crestron.Logos.SplusObjects.DigitalOutput( USBC4K60EN_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( USBC4K60EN_FB__DigitalOutput__, USBC4K60EN_FB );
        
        CECPASSTHOUGH_FB = new Crestron.Logos.SplusObjects.DigitalOutput( CECPASSTHOUGH_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( CECPASSTHOUGH_FB__DigitalOutput__, CECPASSTHOUGH_FB );
        
        AUTOHDMICECPOWER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( AUTOHDMICECPOWER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( AUTOHDMICECPOWER_FB__DigitalOutput__, AUTOHDMICECPOWER_FB );
        
        DISPLAYSCALER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( DISPLAYSCALER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( DISPLAYSCALER_FB__DigitalOutput__, DISPLAYSCALER_FB );
        
        SHARESCALER_FB = new Crestron.Logos.SplusObjects.DigitalOutput( SHARESCALER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SHARESCALER_FB__DigitalOutput__, SHARESCALER_FB );
        
        HOSTMETTING = new Crestron.Logos.SplusObjects.AnalogInput( HOSTMETTING__AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOSTMETTING__AnalogSerialInput__, HOSTMETTING );
        
        HOSTMEETINGPRIORITY = new Crestron.Logos.SplusObjects.AnalogInput( HOSTMEETINGPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOSTMEETINGPRIORITY__AnalogSerialInput__, HOSTMEETINGPRIORITY );
        
        DISPLAYSOURCE = new Crestron.Logos.SplusObjects.AnalogInput( DISPLAYSOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYSOURCE__AnalogSerialInput__, DISPLAYSOURCE );
        
        SHARESOURCE = new Crestron.Logos.SplusObjects.AnalogInput( SHARESOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHARESOURCE__AnalogSerialInput__, SHARESOURCE );
        
        USB_HOST = new Crestron.Logos.SplusObjects.AnalogInput( USB_HOST__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USB_HOST__AnalogSerialInput__, USB_HOST );
        
        OPERATIONMODE = new Crestron.Logos.SplusObjects.AnalogInput( OPERATIONMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( OPERATIONMODE__AnalogSerialInput__, OPERATIONMODE );
        
        USBSWITCHMODE = new Crestron.Logos.SplusObjects.AnalogInput( USBSWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBSWITCHMODE__AnalogSerialInput__, USBSWITCHMODE );
        
        USBPRIORITY = new Crestron.Logos.SplusObjects.AnalogInput( USBPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBPRIORITY__AnalogSerialInput__, USBPRIORITY );
        
        DISPLAYSWITCHMODE = new Crestron.Logos.SplusObjects.AnalogInput( DISPLAYSWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYSWITCHMODE__AnalogSerialInput__, DISPLAYSWITCHMODE );
        
        DISPLAYPRIORITY = new Crestron.Logos.SplusObjects.AnalogInput( DISPLAYPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYPRIORITY__AnalogSerialInput__, DISPLAYPRIORITY );
        
        SHARESWITCHMODE = new Crestron.Logos.SplusObjects.AnalogInput( SHARESWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHARESWITCHMODE__AnalogSerialInput__, SHARESWITCHMODE );
        
        SHAREPRIORITY = new Crestron.Logos.SplusObjects.AnalogInput( SHAREPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHAREPRIORITY__AnalogSerialInput__, SHAREPRIORITY );
        
        USBDEVICEPOWER_ROOMPC = new Crestron.Logos.SplusObjects.AnalogInput( USBDEVICEPOWER_ROOMPC__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_ROOMPC__AnalogSerialInput__, USBDEVICEPOWER_ROOMPC );
        
        USBDEVICEPOWER_LUSBC = new Crestron.Logos.SplusObjects.AnalogInput( USBDEVICEPOWER_LUSBC__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_LUSBC__AnalogSerialInput__, USBDEVICEPOWER_LUSBC );
        
        USBDEVICEPOWER_LHDMI = new Crestron.Logos.SplusObjects.AnalogInput( USBDEVICEPOWER_LHDMI__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_LHDMI__AnalogSerialInput__, USBDEVICEPOWER_LHDMI );
        
        USBDEVICEPOWER_NOHOST = new Crestron.Logos.SplusObjects.AnalogInput( USBDEVICEPOWER_NOHOST__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_NOHOST__AnalogSerialInput__, USBDEVICEPOWER_NOHOST );
        
        TELNETSOCKETSTATUS_FB = new Crestron.Logos.SplusObjects.AnalogOutput( TELNETSOCKETSTATUS_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TELNETSOCKETSTATUS_FB__AnalogSerialOutput__, TELNETSOCKETSTATUS_FB );
        
        DISPLAYSOURCE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( DISPLAYSOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYSOURCE_FB__AnalogSerialOutput__, DISPLAYSOURCE_FB );
        
        SHARESOURCE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( SHARESOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHARESOURCE_FB__AnalogSerialOutput__, SHARESOURCE_FB );
        
        USB_HOST_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USB_HOST_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USB_HOST_FB__AnalogSerialOutput__, USB_HOST_FB );
        
        HOSTMEETINGPRIORITY_FB = new Crestron.Logos.SplusObjects.AnalogOutput( HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__, HOSTMEETINGPRIORITY_FB );
        
        OPERATIONMODE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( OPERATIONMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OPERATIONMODE_FB__AnalogSerialOutput__, OPERATIONMODE_FB );
        
        USBSWITCHMODE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBSWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBSWITCHMODE_FB__AnalogSerialOutput__, USBSWITCHMODE_FB );
        
        USBPRIORITY_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBPRIORITY_FB__AnalogSerialOutput__, USBPRIORITY_FB );
        
        DISPLAYSWITCHMODE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( DISPLAYSWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYSWITCHMODE_FB__AnalogSerialOutput__, DISPLAYSWITCHMODE_FB );
        
        DISPLAYPRIORITY_FB = new Crestron.Logos.SplusObjects.AnalogOutput( DISPLAYPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYPRIORITY_FB__AnalogSerialOutput__, DISPLAYPRIORITY_FB );
        
        SHARESWITCHMODE_FB = new Crestron.Logos.SplusObjects.AnalogOutput( SHARESWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHARESWITCHMODE_FB__AnalogSerialOutput__, SHARESWITCHMODE_FB );
        
        SHAREPRIORITY_FB = new Crestron.Logos.SplusObjects.AnalogOutput( SHAREPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHAREPRIORITY_FB__AnalogSerialOutput__, SHAREPRIORITY_FB );
        
        USBDEVICEPOWER_ROOMPC_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__, USBDEVICEPOWER_ROOMPC_FB );
        
        USBDEVICEPOWER_LUSBC_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__, USBDEVICEPOWER_LUSBC_FB );
        
        USBDEVICEPOWER_LHDMI_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__, USBDEVICEPOWER_LHDMI_FB );
        
        USBDEVICEPOWER_NOHOST_FB = new Crestron.Logos.SplusObjects.AnalogOutput( USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__, USBDEVICEPOWER_NOHOST_FB );
        
        FIRMV = new Crestron.Logos.SplusObjects.StringOutput( FIRMV__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMV__AnalogSerialOutput__, FIRMV );
        
        IP_ADDRESS = new Crestron.Logos.SplusObjects.StringOutput( IP_ADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_ADDRESS__AnalogSerialOutput__, IP_ADDRESS );
        
        IP_SUBNET = new Crestron.Logos.SplusObjects.StringOutput( IP_SUBNET__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_SUBNET__AnalogSerialOutput__, IP_SUBNET );
        
        IP_GATEWAY = new Crestron.Logos.SplusObjects.StringOutput( IP_GATEWAY__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_GATEWAY__AnalogSerialOutput__, IP_GATEWAY );
        
        MAC_ADDRESS = new Crestron.Logos.SplusObjects.StringOutput( MAC_ADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( MAC_ADDRESS__AnalogSerialOutput__, MAC_ADDRESS );
        
        HOSTMETTING_FB = new Crestron.Logos.SplusObjects.StringOutput( HOSTMETTING_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( HOSTMETTING_FB__AnalogSerialOutput__, HOSTMETTING_FB );
        
        USBC_VIDEO_FB = new Crestron.Logos.SplusObjects.StringOutput( USBC_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( USBC_VIDEO_FB__AnalogSerialOutput__, USBC_VIDEO_FB );
        
        LAPTOP_VIDEO_FB = new Crestron.Logos.SplusObjects.StringOutput( LAPTOP_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( LAPTOP_VIDEO_FB__AnalogSerialOutput__, LAPTOP_VIDEO_FB );
        
        ROOMPC_VIDEO_FB = new Crestron.Logos.SplusObjects.StringOutput( ROOMPC_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( ROOMPC_VIDEO_FB__AnalogSerialOutput__, ROOMPC_VIDEO_FB );
        
        TX__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        // The serial input buffer holds up to 65534 characters, from which the RX$ handler gathers
        // lines.
        RX__DOLLAR__ = new Crestron.Logos.SplusObjects.BufferInput( RX__DOLLAR____AnalogSerialInput__, 65534, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        
        // COMMMODE is compared with "Serial" and "IP", and IP supplies the address the socket
        // connects to on port 23.
        COMMMODE = new Crestron.Logos.SplusObjects.StringParameter( COMMMODE__Parameter__, this );
        m_ParameterList.Add( COMMMODE__Parameter__, COMMMODE );
        
        IP = new Crestron.Logos.SplusObjects.StringParameter( IP__Parameter__, this );
        m_ParameterList.Add( IP__Parameter__, IP );
        
        
        // Each named wait created elsewhere finds its callback through these delegates, so they
        // must be set before any wait is armed.
        WTIMEOUT_Callback = new WaitFunction( WTIMEOUT_CallbackFn );
        POLLDELAY_Callback = new WaitFunction( POLLDELAY_CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_0___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_0___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_1___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_1___CallbackFn );
        TELNETDELAY_Callback = new WaitFunction( TELNETDELAY_CallbackFn );
        
        
        // Each of these loops runs once and adds a single handler.
        for( uint i = 0; i < 1; i++ )
            TCPCLIENT .OnSocketStatus .Add( new SocketHandlerWrapper( TCPCLIENT_OnSocketStatus_0, false ) );
            
        for( uint i = 0; i < 1; i++ )
            TCPCLIENT .OnSocketReceive .Add( new SocketHandlerWrapper( TCPCLIENT_OnSocketReceive_1, false ) );
            
        for( uint i = 0; i < 1; i++ )
            RX__DOLLAR__ .OnSerialChange .Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_2, false ) );
            
        for( uint i = 0; i < 1; i++ )
            OPERATIONMODE .OnAnalogChange .Add( new InputChangeHandlerWrapper( OPERATIONMODE_OnChange_3, false ) );
            
        for( uint i = 0; i < 1; i++ )
            HOSTMETTING .OnAnalogChange .Add( new InputChangeHandlerWrapper( HOSTMETTING_OnChange_4, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYSOURCE .OnAnalogChange .Add( new InputChangeHandlerWrapper( DISPLAYSOURCE_OnChange_5, false ) );
            
        for( uint i = 0; i < 1; i++ )
            SHARESOURCE .OnAnalogChange .Add( new InputChangeHandlerWrapper( SHARESOURCE_OnChange_6, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USB_HOST .OnAnalogChange .Add( new InputChangeHandlerWrapper( USB_HOST_OnChange_7, false ) );
            
        for( uint i = 0; i < 1; i++ )
            HOSTMEETINGPRIORITY .OnAnalogChange .Add( new InputChangeHandlerWrapper( HOSTMEETINGPRIORITY_OnChange_8, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBSWITCHMODE .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBSWITCHMODE_OnChange_9, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBPRIORITY .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBPRIORITY_OnChange_10, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYSWITCHMODE .OnAnalogChange .Add( new InputChangeHandlerWrapper( DISPLAYSWITCHMODE_OnChange_11, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYPRIORITY .OnAnalogChange .Add( new InputChangeHandlerWrapper( DISPLAYPRIORITY_OnChange_12, false ) );
            
        for( uint i = 0; i < 1; i++ )
            SHARESWITCHMODE .OnAnalogChange .Add( new InputChangeHandlerWrapper( SHARESWITCHMODE_OnChange_13, false ) );
            
        for( uint i = 0; i < 1; i++ )
            SHAREPRIORITY .OnAnalogChange .Add( new InputChangeHandlerWrapper( SHAREPRIORITY_OnChange_14, false ) );
            
        // Push handlers run only on the rising edge, so a press and its release send one command.
        for( uint i = 0; i < 1; i++ )
            POLL .OnDigitalPush .Add( new InputChangeHandlerWrapper( POLL_OnPush_15, false ) );
            
        for( uint i = 0; i < 1; i++ )
            REBOOT .OnDigitalPush .Add( new InputChangeHandlerWrapper( REBOOT_OnPush_16, false ) );
            
        for( uint i = 0; i < 1; i++ )
            FACTORYDEFAULT .OnDigitalPush .Add( new InputChangeHandlerWrapper( FACTORYDEFAULT_OnPush_17, false ) );
            
        for( uint i = 0; i < 1; i++ )
            VERSION .OnDigitalPush .Add( new InputChangeHandlerWrapper( VERSION_OnPush_18, false ) );
            
        for( uint i = 0; i < 1; i++ )
            STATUS .OnDigitalPush .Add( new InputChangeHandlerWrapper( STATUS_OnPush_19, false ) );
            
        for( uint i = 0; i < 1; i++ )
            HOST_BUTTON .OnDigitalPush .Add( new InputChangeHandlerWrapper( HOST_BUTTON_OnPush_20, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBC4K60EN .OnDigitalPush .Add( new InputChangeHandlerWrapper( USBC4K60EN_OnPush_21, false ) );
            
        // The enable input is the only digital input bound to both edges.
        for( uint i = 0; i < 1; i++ )
            MODULE_ENABLE .OnDigitalChange .Add( new InputChangeHandlerWrapper( MODULE_ENABLE_OnChange_22, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYCECPOWERON .OnDigitalPush .Add( new InputChangeHandlerWrapper( DISPLAYCECPOWERON_OnPush_23, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYCECPOWEROFF .OnDigitalPush .Add( new InputChangeHandlerWrapper( DISPLAYCECPOWEROFF_OnPush_24, false ) );
            
        for( uint i = 0; i < 1; i++ )
            CECPASSTHOUGH .OnDigitalPush .Add( new InputChangeHandlerWrapper( CECPASSTHOUGH_OnPush_25, false ) );
            
        for( uint i = 0; i < 1; i++ )
            AUTOHDMICECPOWER .OnDigitalPush .Add( new InputChangeHandlerWrapper( AUTOHDMICECPOWER_OnPush_26, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBDEVICEPOWER_ROOMPC .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_ROOMPC_OnChange_27, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBDEVICEPOWER_LUSBC .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_LUSBC_OnChange_28, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBDEVICEPOWER_LHDMI .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_LHDMI_OnChange_29, false ) );
            
        for( uint i = 0; i < 1; i++ )
            USBDEVICEPOWER_NOHOST .OnAnalogChange .Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_NOHOST_OnChange_30, false ) );
            
        for( uint i = 0; i < 1; i++ )
            DISPLAYSCALER .OnDigitalPush .Add( new InputChangeHandlerWrapper( DISPLAYSCALER_OnPush_31, false ) );
            
        for( uint i = 0; i < 1; i++ )
            SHARESCALER .OnDigitalPush .Add( new InputChangeHandlerWrapper( SHARESCALER_OnPush_32, false ) );
        
        // The empty structure becomes the module's NVRAM.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// All set-up happens in LogosSplusInitialize and FunctionMain; the constructor only passes its
    /// arguments to the base class.
    /// </summary>
    public UserModuleClass_GARROBEX ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
    /// <summary>
    /// Join indexes of the digital inputs, used as keys when the inputs are registered.
    /// </summary>
    const uint MODULE_ENABLE__DigitalInput__ = 0;
    const uint HOST_BUTTON__DigitalInput__ = 1;
    const uint FACTORYDEFAULT__DigitalInput__ = 2;
    const uint REBOOT__DigitalInput__ = 3;
    const uint VERSION__DigitalInput__ = 4;
    const uint STATUS__DigitalInput__ = 5;
    const uint USBC4K60EN__DigitalInput__ = 6;
    const uint DISPLAYSCALER__DigitalInput__ = 7;
    const uint SHARESCALER__DigitalInput__ = 8;
    const uint DISPLAYCECPOWERON__DigitalInput__ = 9;
    const uint DISPLAYCECPOWEROFF__DigitalInput__ = 10;
    const uint CECPASSTHOUGH__DigitalInput__ = 11;
    const uint AUTOHDMICECPOWER__DigitalInput__ = 12;
    const uint POLL__DigitalInput__ = 13;
    const uint DEBUG__DigitalInput__ = 14;
    /// <summary>
    /// Analog inputs and the RX$ buffer share one index sequence, RX$ taking 16 after the last
    /// analog input.
    /// </summary>
    const uint HOSTMETTING__AnalogSerialInput__ = 0;
    const uint HOSTMEETINGPRIORITY__AnalogSerialInput__ = 1;
    const uint DISPLAYSOURCE__AnalogSerialInput__ = 2;
    const uint SHARESOURCE__AnalogSerialInput__ = 3;
    const uint USB_HOST__AnalogSerialInput__ = 4;
    const uint OPERATIONMODE__AnalogSerialInput__ = 5;
    const uint USBSWITCHMODE__AnalogSerialInput__ = 6;
    const uint USBPRIORITY__AnalogSerialInput__ = 7;
    const uint DISPLAYSWITCHMODE__AnalogSerialInput__ = 8;
    const uint DISPLAYPRIORITY__AnalogSerialInput__ = 9;
    const uint SHARESWITCHMODE__AnalogSerialInput__ = 10;
    const uint SHAREPRIORITY__AnalogSerialInput__ = 11;
    const uint USBDEVICEPOWER_ROOMPC__AnalogSerialInput__ = 12;
    const uint USBDEVICEPOWER_LUSBC__AnalogSerialInput__ = 13;
    const uint USBDEVICEPOWER_LHDMI__AnalogSerialInput__ = 14;
    const uint USBDEVICEPOWER_NOHOST__AnalogSerialInput__ = 15;
    const uint RX__DOLLAR____AnalogSerialInput__ = 16;
    /// <summary>
    /// Keys under which the two string parameters are registered.
    /// </summary>
    const uint COMMMODE__Parameter__ = 10;
    const uint IP__Parameter__ = 11;
    /// <summary>
    /// Join indexes of the digital feedback outputs.
    /// </summary>
    const uint DEVICECONNECTED_FB__DigitalOutput__ = 0;
    const uint USBC4K60EN_FB__DigitalOutput__ = 1;
    const uint CECPASSTHOUGH_FB__DigitalOutput__ = 2;
    const uint AUTOHDMICECPOWER_FB__DigitalOutput__ = 3;
    const uint DISPLAYSCALER_FB__DigitalOutput__ = 4;
    const uint SHARESCALER_FB__DigitalOutput__ = 5;
    /// <summary>
    /// Analog and string outputs share one index sequence, from the socket status output at 0 to
    /// TX$ at 25.
    /// </summary>
    const uint TELNETSOCKETSTATUS_FB__AnalogSerialOutput__ = 0;
    const uint DISPLAYSOURCE_FB__AnalogSerialOutput__ = 1;
    const uint SHARESOURCE_FB__AnalogSerialOutput__ = 2;
    const uint USB_HOST_FB__AnalogSerialOutput__ = 3;
    const uint HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__ = 4;
    const uint OPERATIONMODE_FB__AnalogSerialOutput__ = 5;
    const uint USBSWITCHMODE_FB__AnalogSerialOutput__ = 6;
    const uint USBPRIORITY_FB__AnalogSerialOutput__ = 7;
    const uint DISPLAYSWITCHMODE_FB__AnalogSerialOutput__ = 8;
    const uint DISPLAYPRIORITY_FB__AnalogSerialOutput__ = 9;
    const uint SHARESWITCHMODE_FB__AnalogSerialOutput__ = 10;
    const uint SHAREPRIORITY_FB__AnalogSerialOutput__ = 11;
    const uint USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__ = 12;
    const uint USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__ = 13;
    const uint USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__ = 14;
    const uint USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__ = 15;
    const uint FIRMV__AnalogSerialOutput__ = 16;
    const uint IP_ADDRESS__AnalogSerialOutput__ = 17;
    const uint IP_SUBNET__AnalogSerialOutput__ = 18;
    const uint IP_GATEWAY__AnalogSerialOutput__ = 19;
    const uint MAC_ADDRESS__AnalogSerialOutput__ = 20;
    const uint HOSTMETTING_FB__AnalogSerialOutput__ = 21;
    const uint USBC_VIDEO_FB__AnalogSerialOutput__ = 22;
    const uint LAPTOP_VIDEO_FB__AnalogSerialOutput__ = 23;
    const uint ROOMPC_VIDEO_FB__AnalogSerialOutput__ = 24;
    const uint TX__DOLLAR____AnalogSerialOutput__ = 25;
    private SplusNVRAM _SplusNVRAM = null;
    
    /// <summary>
    /// Value position and length of the current data line; kept as fields and recomputed for every
    /// line by the status and scaler branches of the parser.
    /// </summary>
    private ushort START = 0;
    private ushort END = 0;
    private ushort I = 0;
    /// <summary>
    /// Raised when a STATUS or VERSION command is handed over and cleared by the next ACK, which
    /// then rebuilds the firmware and host text.
    /// </summary>
    private ushort ISTATUSREQUEST = 0;
    /// <summary>
    /// 1 while no command awaits a reply; every send sets it to 0, and an ACK, a NACK, a non-status
    /// data line, WTIMEOUT or MODULE_ENABLE set it back to 1.
    /// </summary>
    private ushort IREADY = 0;
    /// <summary>
    /// Poll permission, raised by WTIMEOUT, POLLDELAY and a Serial-mode start-up, and consumed by
    /// POLLING.
    /// </summary>
    private ushort READYTOPOLL = 0;
    /// <summary>
    /// Slot of the oldest queued command, from 1 to 20; the queue is empty exactly when it equals
    /// INEXTSTORE.
    /// </summary>
    private ushort INEXTSEND = 0;
    /// <summary>
    /// Slot where the next queued command is written, from 1 to 20; the full check keeps it from
    /// catching up with INEXTSEND.
    /// </summary>
    private ushort INEXTSTORE = 0;
    /// <summary>
    /// Last reported or last toggled USB-C mode, the base for the next toggle.
    /// </summary>
    private ushort IUSBSSMODE = 0;
    /// <summary>
    /// Last reported display source number, compared with IUSBHOST to choose the host text.
    /// </summary>
    private ushort IDISPLAYSRC = 0;
    private ushort IUSBHOST = 0;
    private ushort ICECPASSTROUGH = 0;
    private ushort IAUTOHDMICECPOWER = 0;
    /// <summary>
    /// Raised when the USB host or display source feedback changes and consumed by the ACK that
    /// ends a status reply.
    /// </summary>
    private ushort ICTRLSCHANGED = 0;
    private CrestronString LASTCOMMAND  ;
    /// <summary>
    /// Holds the current serial line while STATUSPARSER runs on it.
    /// </summary>
    private CrestronString SLINES  ;
    private CrestronString STEMPCOMMAND  ;
    /// <summary>
    /// The command in flight, or the last one sent; the parser interprets every reply line against
    /// it.
    /// </summary>
    private CrestronString MCOMMAND  ;
    private CrestronString SFIRMVERSION  ;
    /// <summary>
    /// Cached network and firmware strings that let the parser drive the matching outputs only on a
    /// change.
    /// </summary>
    private CrestronString SMAC  ;
    private CrestronString SIP  ;
    private CrestronString SFIRMMEM  ;
    private CrestronString SSUBNETMEM  ;
    private CrestronString SGATEWAYMEM  ;
    private CrestronString [] SVIDEOMEM ;
    /// <summary>
    /// Major and minor version parts, 2 characters each, kept between the status reply and the ACK
    /// that joins them.
    /// </summary>
    private CrestronString SMAJOR  ;
    private CrestronString SMINOR  ;
    /// <summary>
    /// The ring of queued commands, slots 1 to 20.
    /// </summary>
    private CrestronString [] SQUEUE ;
    
    private Crestron.Logos.SplusObjects.DigitalInput MODULE_ENABLE;
    private Crestron.Logos.SplusObjects.DigitalInput HOST_BUTTON;
    private Crestron.Logos.SplusObjects.DigitalInput FACTORYDEFAULT;
    private Crestron.Logos.SplusObjects.DigitalInput REBOOT;
    private Crestron.Logos.SplusObjects.DigitalInput VERSION;
    private Crestron.Logos.SplusObjects.DigitalInput STATUS;
    private Crestron.Logos.SplusObjects.DigitalInput USBC4K60EN;
    private Crestron.Logos.SplusObjects.DigitalInput DISPLAYSCALER;
    private Crestron.Logos.SplusObjects.DigitalInput SHARESCALER;
    private Crestron.Logos.SplusObjects.DigitalInput DISPLAYCECPOWERON;
    private Crestron.Logos.SplusObjects.DigitalInput DISPLAYCECPOWEROFF;
    private Crestron.Logos.SplusObjects.DigitalInput CECPASSTHOUGH;
    private Crestron.Logos.SplusObjects.DigitalInput AUTOHDMICECPOWER;
    private Crestron.Logos.SplusObjects.DigitalInput POLL;
    /// <summary>
    /// While high, sends, stores, received lines and errors are written to the trace output.
    /// </summary>
    private Crestron.Logos.SplusObjects.DigitalInput DEBUG;
    private Crestron.Logos.SplusObjects.AnalogInput HOSTMETTING;
    private Crestron.Logos.SplusObjects.AnalogInput HOSTMEETINGPRIORITY;
    private Crestron.Logos.SplusObjects.AnalogInput DISPLAYSOURCE;
    private Crestron.Logos.SplusObjects.AnalogInput SHARESOURCE;
    private Crestron.Logos.SplusObjects.AnalogInput USB_HOST;
    private Crestron.Logos.SplusObjects.AnalogInput OPERATIONMODE;
    private Crestron.Logos.SplusObjects.AnalogInput USBSWITCHMODE;
    private Crestron.Logos.SplusObjects.AnalogInput USBPRIORITY;
    private Crestron.Logos.SplusObjects.AnalogInput DISPLAYSWITCHMODE;
    private Crestron.Logos.SplusObjects.AnalogInput DISPLAYPRIORITY;
    private Crestron.Logos.SplusObjects.AnalogInput SHARESWITCHMODE;
    private Crestron.Logos.SplusObjects.AnalogInput SHAREPRIORITY;
    private Crestron.Logos.SplusObjects.AnalogInput USBDEVICEPOWER_ROOMPC;
    private Crestron.Logos.SplusObjects.AnalogInput USBDEVICEPOWER_LUSBC;
    private Crestron.Logos.SplusObjects.AnalogInput USBDEVICEPOWER_LHDMI;
    private Crestron.Logos.SplusObjects.AnalogInput USBDEVICEPOWER_NOHOST;
    /// <summary>
    /// Serial receive buffer that the RX$ handler empties line by line.
    /// </summary>
    private Crestron.Logos.SplusObjects.BufferInput RX__DOLLAR__;
    private Crestron.Logos.SplusObjects.DigitalOutput DEVICECONNECTED_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput USBC4K60EN_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput CECPASSTHOUGH_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput AUTOHDMICECPOWER_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput DISPLAYSCALER_FB;
    private Crestron.Logos.SplusObjects.DigitalOutput SHARESCALER_FB;
    /// <summary>
    /// Mirrors the socket status number on every socket status event.
    /// </summary>
    private Crestron.Logos.SplusObjects.AnalogOutput TELNETSOCKETSTATUS_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput DISPLAYSOURCE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput SHARESOURCE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USB_HOST_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput HOSTMEETINGPRIORITY_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput OPERATIONMODE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBSWITCHMODE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBPRIORITY_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput DISPLAYSWITCHMODE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput DISPLAYPRIORITY_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput SHARESWITCHMODE_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput SHAREPRIORITY_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBDEVICEPOWER_ROOMPC_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBDEVICEPOWER_LUSBC_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBDEVICEPOWER_LHDMI_FB;
    private Crestron.Logos.SplusObjects.AnalogOutput USBDEVICEPOWER_NOHOST_FB;
    private Crestron.Logos.SplusObjects.StringOutput FIRMV;
    private Crestron.Logos.SplusObjects.StringOutput IP_ADDRESS;
    private Crestron.Logos.SplusObjects.StringOutput IP_SUBNET;
    private Crestron.Logos.SplusObjects.StringOutput IP_GATEWAY;
    private Crestron.Logos.SplusObjects.StringOutput MAC_ADDRESS;
    private Crestron.Logos.SplusObjects.StringOutput HOSTMETTING_FB;
    private Crestron.Logos.SplusObjects.StringOutput USBC_VIDEO_FB;
    private Crestron.Logos.SplusObjects.StringOutput LAPTOP_VIDEO_FB;
    private Crestron.Logos.SplusObjects.StringOutput ROOMPC_VIDEO_FB;
    /// <summary>
    /// Serial transmit output, used only when COMMMODE is "Serial".
    /// </summary>
    private Crestron.Logos.SplusObjects.StringOutput TX__DOLLAR__;
    private Crestron.Logos.SplusObjects.StringParameter COMMMODE;
    private Crestron.Logos.SplusObjects.StringParameter IP;
    /// <summary>
    /// Telnet client used in IP mode, connected on port 23 by MODULE_ENABLE and the delayed socket
    /// check.
    /// </summary>
    private Crestron.Logos.SplusObjects.SplusTcpClient TCPCLIENT;
    
    /// <summary>
    /// Delegates for the five named waits: socket check, reply timeout, poll delay and the two
    /// follow-ups after ACKs.
    /// </summary>
    private WaitFunction TELNETDELAY_Callback;
    private WaitFunction WTIMEOUT_Callback;
    private WaitFunction POLLDELAY_Callback;
    private WaitFunction __SPLS_TMPVAR__WAITLABEL_0___Callback;
    private WaitFunction __SPLS_TMPVAR__WAITLABEL_1___Callback;
    
}

}
