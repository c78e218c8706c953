/*
 * Maps a numeric event id to a classification and a display label in three languages. One integer
 * indexes every table here by position. eventTypeDefinition gives an ACTIVE_STATE_TYPE and
 * EVENT_TYPE_LISTING pair, and EventText[language][id] gives the label, with language 0 Czech, 1
 * English and 2 Slovak. The two getters read only the private type table, and they fall back to
 * ACTIVE_STATE_TYPE_NONE and EVENT_TYPE_LISTING_OTHER for ids at or past its end. EventText is a
 * bare public jagged array, so no method here checks the bounds of a text lookup. Position is the
 * only link between the tables, so a row inserted or removed in one table but not the others
 * shifts every later event onto the wrong entry.
 */
using System;

namespace Talvavio
{
    /// <summary>
    /// Holds only static lookup data and two static accessors, with no instance members, so no
    /// state depends on constructing it. Every array in the class is indexed by the same event id.
    /// The trailing comment on each row names the event at that position, and that comment is the
    /// only record in this class of what an index means. A row's meaning comes entirely from where
    /// it sits. The row order is therefore the contract between these tables and whatever produces
    /// the ids. Editing any one table means checking the matching position in all the others.
    /// </summary>
    public class CieEvent
    {
        /// <summary>
        /// Pairs the two independent classifications of one event id. In the shown code, instances
        /// are built once in the static table below and afterwards only read by the getters. The
        /// getters return the enum fields themselves. Enums are value types, so a caller receives a
        /// copy and cannot change the stored classification through the returned value. The class
        /// and its fields are public. Instances created elsewhere are separate objects and do not
        /// alter the private rows of eventTypeDefinition.
        /// </summary>
        public class EventTypes
        {
           /// <summary>
           /// Holds the value GetEventActiveStateType returns for this event. Rows that open a
           /// condition carry a non-NONE state, and the rows that close the matching condition
           /// carry ACTIVE_STATE_TYPE_NONE. Examples: EVENT_ADDRESS_OFF is OFF and EVENT_ADDRESS_ON
           /// is NONE; EVENT_TEST_OF_ADDRESS_ON is TEST and its OFF row is NONE;
           /// EVENT_ACTIVATION_OF_OUTPUT is ACTIVE_OUTPUT and EVENT_DEACTIVATION_OF_OUTPUT is NONE;
           /// EVENT_SUMMARY_FAULT_OF_DEVICE is ACTIVE_INPUT and EVENT_SUMMARY_END_OF_FAULT is NONE.
           /// Keep this pattern when adding a paired event, or the two halves will not be told
           /// apart by state.
           /// </summary>
           public ACTIVE_STATE_TYPE activeStateType;
           /// <summary>
           /// Holds the value GetEventListingType returns, a category such as alarm, error, test,
           /// on/off, input/output or other. It is set independently of activeStateType, so neither
           /// field can be derived from the other. EVENT_PREALARM is listed as ALARM but its state
           /// is NONE. EVENT_TEST_FAULT is listed as TEST with an ACTIVE_INPUT state.
           /// EVENT_TECHNOLOGICAL_ALARM is INPUT_OUTPUT while its end row is OTHER. A paired start
           /// and end can therefore land in different listings.
           /// </summary>
           public EVENT_TYPE_LISTING listingType;
           /// <summary>
           /// Takes the active state first and the listing second, which is the same order as the
           /// two columns in eventTypeDefinition. The two parameters are different enum types with
           /// no implicit conversion between them. Writing a new row with the values swapped
           /// therefore fails to compile instead of quietly misclassifying the event.
           /// </summary>
           public EventTypes(ACTIVE_STATE_TYPE activeStateType, EVENT_TYPE_LISTING listingType)
            {
                // The this. qualifier is needed because the parameters have the same names as the
                // fields. Without it, each parameter would be assigned to itself, and the fields
                // would keep their default enum value of zero whatever the row passed in.
                this.activeStateType = activeStateType;
                this.listingType = listingType;
            }
        }

        /// <summary>
        /// Maps each event id, used as the array index, to its active state and listing. It has 119
        /// rows, so known ids run from 0 (EVENT_NONE) to 118 (EVENT_GROUP_TEST_ENDED), and both
        /// getters treat any id from 119 up as unknown. Example: id 30 is the thirty-first row,
        /// EVENT_GENERAL_ALARM, which gives ACTIVE_STATE_TYPE_ACTIVE_INPUT and
        /// EVENT_TYPE_LISTING_ALARM. A new event is safest appended at the end. Inserting it
        /// anywhere else renumbers every later event, unless the same position is also filled in
        /// each language array.
        /// </summary>
        private static EventTypes[] eventTypeDefinition =
        {   new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_NONE),			//EVENT_NONE
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),			//EVENT_QUIESCENT_CONDITION								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM),			//EVENT_PREALARM											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),	//EVENT_ACTIVATION_OF_INPUT								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_UNDEFINED_FAULT									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_RESTART_CPU											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DEFECTIVE_FET										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DETECTOR_CANNOT_STABILIZE							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_HIGH_VOLTAGE_OR_TEMPERATURE						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_LOW_VOLTAGE_OR_TEMPERATURE						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DUSTY_CHAMBER										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_BATTERY_OR_EXTERNAL_SOURCE						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_MEMORY_ERROR										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_EXTERNAL_FAULT									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DETECTOR_ECLIPSED								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DETECTOR_DAZZLED									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DETECTOR_NOT_SET									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_COVER_OF_ELEMENT_OPENED							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_INTERRUPTED_LINE									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_SHORT_CIRCUIT_OF_LINE							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_LOSS_OF_ADDRESSES								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_MULTIPLE_ADDRESS									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_LEAKAGE											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_ERROR_OF_COMMUNICATION							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_ERROR_OF_ELEMENT_TYPE							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_ERROR_OF_ELEMENT_SETTING							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_INTERFERENCE_OF_COMMUNICATION						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_PARITY_ERROR										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM),			//EVENT_CONDITIONED_ALARM									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM),			//EVENT_SECTION_ALARM										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM),			//EVENT_GENERAL_ALARM										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ALARM),			//EVENT_MANUAL_ALARM																
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_TECHNOLOGICAL_FAULT								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),	//EVENT_TECHNOLOGICAL_ALARM								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),			//EVENT_END_TECHNOLOGICAL_ALARM							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),	//EVENT_TECHNOLOGICAL_EVENT								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),	//EVENT_END_TECHNOLOGICAL_EVENT							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_OFF             ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_ADDRESS_OFF										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_ADDRESS_ON										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_OFF             ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_SIREN_OFF											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_SIREN_ON											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_OFF             ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_FIRE_CONTROL_OFF									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ON_OFF),			//EVENT_FIRE_CONTROL_ON									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_TEST            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_OF_ADDRESS_ON								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_OF_ADDRESS_OFF								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_QUIESCENT_CONDITION							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_ACTIVATION_OF_INPUT							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT   ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_ACTIVATION_OF_OUTPUT							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_DEACTIVATION_OF_OUTPUT						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_FAULT										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_OF_SIGNALLING								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),			//EVENT_TEST_OF_RRE										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_MASS_LOSS_OF_ADDRESS								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_INTERNAL_FAULT_OF_DEVICE							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_OUTAGE_OF_MAIN_SOURCE								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_SHORT_CIRCUIT_ZERO_GROUND							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_SHORT_CIRCUIT_OF_OUTPUT							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_FAULT_OF_CHARGING_AKU								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DEFECTIVE_AKU										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_DISCHARGED_AKU									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_TOTAL_POWER_FAILURE								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_RESTART_OF_DEVICE									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_INCORRECT_CONFIGURATION							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_INCORRECT_PROGRAM									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_END_OF_FAULT										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_SUMMARY_FAULT_OF_DEVICE							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),			//EVENT_SUMMARY_END_OF_FAULT								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT   ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_TRIGERED_RRE										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT   ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_FBCP_RRE											
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_OUTPUT   ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_ACTIVATION_OF_OUTPUT								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_DEACTIVATION_OF_OUTPUT							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_START_OF_DEVICE									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_SET_REGIME										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_SET_REGIME2										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),	      //EVENT_RESET_OF_DEVICE									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_ACTIVATED_USER_TIMER								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_USER_FUNCTION_TRIGGERED							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_ACKNOWLEDGE_OF_ALARM								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_SELECTED_PRIMARY_SETTING							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_SELECTED_SECONDARY_SETTING						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DELETED_ALL_EVENTS								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_ERROR_OF_ACCES_CODE								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_START_OF_EXTERNAL_CONFIGURATION					
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_END_OF_EXTERNAL_CONFIGURATION						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_CHANGE_OF_WEEKLY_PROGRAM							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_SERVICE_ACCES										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_UNDEFINED_EVENT									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_LOW_VOLTAGE_OF_SOURCE								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_DISCHARGED_BATTERY								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_FAULT_OF_LINE										
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_INCOMPATIBLE_HARDWARE								
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_SILENT_ACTIVATION_OF_ADDRESS						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_SILENT_DEACTIVATION_OF_ADDRESS					
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_Summary_fault_of_device_with_signaling			
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_Data_initialised									
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_REMOTE_DESKTOP_CONNECTED							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_REMOTE_DESKTOP_DISCONNECTED						
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_REMOTE_DESKTOP_ENABLED							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_REMOTE_DESKTOP_DISABLED							
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_1
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_2
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_3
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_4
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_5
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_6
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_7
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_8
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_9
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_10
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_11
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_12
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER),		  //EVENT_DETECTOR_RESERVE_13
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_INTERRUPTED_POWER_LINE
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ACTIVE_INPUT    ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_INPUT_OUTPUT),//EVENT_SIMULATED_ACTIVATION
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_ERROR           ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_ERROR),		  //EVENT_SIMULATED_FAILURE
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),		  //EVENT_ALARM_BLOCKING_STARTED
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),		  //EVENT_ALARM_BLOCKING_ENDED
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),		  //EVENT_GROUP_TEST_STARTED
            new EventTypes(ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE            ,  EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_TEST),		  //EVENT_GROUP_TEST_ENDED
        };

        /// <summary>
        /// Czech labels, one per event id in the same order as eventTypeDefinition, selected
        /// through EventText[0]. Position 0 is an empty string matching EVENT_NONE, so displaying
        /// id 0 yields no text rather than an exception. Quotation marks that belong to a label are
        /// escaped with a backslash so they stay part of the string. The array must keep exactly
        /// one literal per row of the type table. If a literal is missing before position 30, id 30
        /// shows the label written for id 31, and every later id is off by one in the same way.
        /// </summary>
        private static string[] CzechEventText = 
        {
            "",												//EVENT_NONE
            "Klid",                                         //EVENT_QUIESCENT_CONDITION
            "Předpoplach",                                  //EVENT_PREALARM
            "Aktivace vstupu",                              //EVENT_ACTIVATION_OF_INPUT
            "Nedefinovaná porucha",                         //EVENT_UNDEFINED_FAULT
            "Restart CPU",                                  //EVENT_RESTART_CPU
            "Vadný FET",                                    //EVENT_DEFECTIVE_FET
            "Hlásič nelze ustálit",                         //EVENT_DETECTOR_CANNOT_STABILIZE
            "Velké napětí/teplota",                         //EVENT_HIGH_VOLTAGE_OR_TEMPERATURE
            "Nízké napětí/teplota",                         //EVENT_LOW_VOLTAGE_OR_TEMPERATURE
            "Zaprášená komora",                             //EVENT_DUSTY_CHAMBER
            "Baterie/Externí zdroj",                        //EVENT_BATTERY_OR_EXTERNAL_SOURCE
            "Chyba paměti",                                 //EVENT_MEMORY_ERROR
            "Externí porucha",                              //EVENT_EXTERNAL_FAULT
            "Hlásič zastíněn",                              //EVENT_DETECTOR_ECLIPSED
            "Hlásič oslněn",                                //EVENT_DETECTOR_DAZZLED
            "Hlásič nenastaven",                            //EVENT_DETECTOR_NOT_SET
            "Otevřen kryt prvku",                           //EVENT_COVER_OF_ELEMENT_OPENED
            "Přerušené vedení",                             //EVENT_INTERRUPTED_LINE
            "Zkrat vedení",                                 //EVENT_SHORT_CIRCUIT_OF_LINE
            "Ztráta adresy",                                //EVENT_LOSS_OF_ADDRESSES
            "Násobná adresa",                               //EVENT_MULTIPLE_ADDRESS
            "Svod",                                         //EVENT_LEAKAGE
            "Chyba komunikace",                             //EVENT_ERROR_OF_COMMUNICATION
            "Chyba typu prvku",                             //EVENT_ERROR_OF_ELEMENT_TYPE
            "Chyba nastavení prvku",                        //EVENT_ERROR_OF_ELEMENT_SETTING
            "Rušení komunikace",                            //EVENT_INTERFERENCE_OF_COMMUNICATION
            "Chyba parity",                                 //EVENT_PARITY_ERROR
            "Podmíněný poplach",                            //EVENT_CONDITIONED_ALARM
            "Úsekový poplach",                              //EVENT_SECTION_ALARM
            "Všeobecný poplach",                            //EVENT_GENERAL_ALARM
            "Manuální poplach",                             //EVENT_MANUAL_ALARM
            "Technologická porucha",                        //EVENT_TECHNOLOGICAL_FAULT
            "Technologický poplach",                        //EVENT_TECHNOLOGICAL_ALARM
            "Konec technologického poplachu",               //EVENT_END_TECHNOLOGICAL_ALARM
            "Technologická událost",                        //EVENT_TECHNOLOGICAL_EVENT
            "Konec technologické události",                 //EVENT_END_TECHNOLOGICAL_EVENT
            "Adresa vypnuta",                               //EVENT_ADDRESS_OFF
            "Adresa zapnuta",                               //EVENT_ADDRESS_ON
            "Siréna vypnuta",                               //EVENT_SIREN_OFF
            "Siréna zapnuta",                               //EVENT_SIREN_ON
            "Požární ovládání vypnuto",                     //EVENT_FIRE_CONTROL_OFF
            "Požární ovládání zapnuto",                     //EVENT_FIRE_CONTROL_ON
            "Zapnut TEST adresy",                           //EVENT_TEST_OF_ADDRESS_ON
            "Vypnut TEST adresy",                           //EVENT_TEST_OF_ADDRESS_OFF
            "TEST - klidový stav",                          //EVENT_TEST_QUIESCENT_CONDITION
            "TEST - aktivace vstupu",                       //EVENT_TEST_ACTIVATION_OF_INPUT
            "TEST - aktivace výstupu",                      //EVENT_TEST_ACTIVATION_OF_OUTPUT
            "TEST - deaktivace výstupu",                    //EVENT_TEST_DEACTIVATION_OF_OUTPUT
            "TEST - porucha",                               //EVENT_TEST_FAULT
            "Test signalizace",                             //EVENT_TEST_OF_SIGNALLING
            "Zkouška ZDP",                                  //EVENT_TEST_OF_RRE
            "Hromadná ztráta adresy",                       //EVENT_MASS_LOSS_OF_ADDRESS
            "Interní porucha zařízení",                     //EVENT_INTERNAL_FAULT_OF_DEVICE
            "Výpadek hlavního zdroje",                      //EVENT_OUTAGE_OF_MAIN_SOURCE
            "Zkrat NULA-ZEM",                               //EVENT_SHORT_CIRCUIT_ZERO_GROUND
            "Zkrat výstupu +24V",                           //EVENT_SHORT_CIRCUIT_OF_OUTPUT
            "Porucha nabíjení AKU",                         //EVENT_FAULT_OF_CHARGING_AKU
            "Vadný AKU",                                    //EVENT_DEFECTIVE_AKU
            "Vybitý AKU",                                   //EVENT_DISCHARGED_AKU
            "Totální výpadek napájení",                     //EVENT_TOTAL_POWER_FAILURE
            "Restart zařízení",                             //EVENT_RESTART_OF_DEVICE
            "Chybná konfigurace",                           //EVENT_INCORRECT_CONFIGURATION
            "Chybný program",                               //EVENT_INCORRECT_PROGRAM
            "Konec poruchy",                                //EVENT_END_OF_FAULT
            "Sumární porucha zařízení",                     //EVENT_SUMMARY_FAULT_OF_DEVICE
            "Sumární konec poruchy",                        //EVENT_SUMMARY_END_OF_FAULT
            "Spuštěno ZDP",                                 //EVENT_TRIGERED_RRE
            "OPPO ZDP",                                     //EVENT_FBCP_RRE
            "Aktivace výstupu",                             //EVENT_ACTIVATION_OF_OUTPUT
            "Deaktivace výstupu",                           //EVENT_DEACTIVATION_OF_OUTPUT
            "Start zařízení",                               //EVENT_START_OF_DEVICE
            "Nastaven režim \"NOC\"",                       //EVENT_SET_REGIME
            "Nastaven režim \"DEN\"",                       //EVENT_SET_REGIME2
            "Zařízení nulováno",                            //EVENT_RESET_OF_DEVICE
            "Aktivován uživatelský časovač",                //EVENT_ACTIVATED_USER_TIMER
            "Uživatelská funkce spuštěna",                  //EVENT_USER_FUNCTION_TRIGGERED
            "Kvitace poplachu",                             //EVENT_ACKNOWLEDGE_OF_ALARM
            "Zvoleno primární nastavení",                   //EVENT_SELECTED_PRIMARY_SETTING
            "Zvoleno sekundární nastavení",                 //EVENT_SELECTED_SECONDARY_SETTING
            "Smazány všechny události",                     //EVENT_DELETED_ALL_EVENTS
            "Chyba přístupového kódu",                      //EVENT_ERROR_OF_ACCES_CODE
            "Start externí konfigurace",                    //EVENT_START_OF_EXTERNAL_CONFIGURATION
            "Konec externí konfigurace",                    //EVENT_END_OF_EXTERNAL_CONFIGURATION
            "Změna týdenního programu",                     //EVENT_CHANGE_OF_WEEKLY_PROGRAM
            "Servisní přístup",                             //EVENT_SERVICE_ACCES
            "Nedefinovaná událost",                         //EVENT_UNDEFINED_EVENT
            "Nízké napětí zdroje",                          //EVENT_LOW_VOLTAGE_OF_SOURCE
            "Vybitá baterie 3V",                            //EVENT_DISCHARGED_BATTERY
            "Porucha vedení/externího zařízení",            //EVENT_FAULT_OF_LINE
            "Nekompatibilní hardware",                      //EVENT_INCOMPATIBLE_HARDWARE
            "Tichá aktivace adresy",                        //EVENT_SILENT_ACTIVATION_OF_ADDRESS
            "Tichá deaktivace adresy",                      //EVENT_SILENT_DEACTIVATION_OF_ADDRESS
            "Sumární porucha zařízení se signalizací",      //EVENT_Summary_fault_of_device_with_signaling
            "Data inicializována",                          //EVENT_Data_initialised
            "Připojeno vzdálené zobrazení",                 //EVENT_REMOTE_DESKTOP_CONNECTED
            "Odpojeno vzdálené zobrazení",                  //EVENT_REMOTE_DESKTOP_DISCONNECTED
            "Povoleno vzdálené zobrazení",                  //EVENT_REMOTE_DESKTOP_ENABLED
            "Zakázáno vzdálené zobrazení",                  //EVENT_REMOTE_DESKTOP_DISABLED
            "Rezerva hlásiče 1",                            //EVENT_DETECTOR_RESERVE_1
            "Rezerva hlásiče 2",                            //EVENT_DETECTOR_RESERVE_2
            "Rezerva hlásiče 3",                            //EVENT_DETECTOR_RESERVE_3
            "Rezerva hlásiče 4",                            //EVENT_DETECTOR_RESERVE_4
            "Rezerva hlásiče 5",                            //EVENT_DETECTOR_RESERVE_5
            "Rezerva hlásiče 6",                            //EVENT_DETECTOR_RESERVE_6
            "Rezerva hlásiče 7",                            //EVENT_DETECTOR_RESERVE_7
            "Rezerva hlásiče 8",                            //EVENT_DETECTOR_RESERVE_8
            "Rezerva hlásiče 9",                            //EVENT_DETECTOR_RESERVE_9
            "Rezerva hlásiče 10",                           //EVENT_DETECTOR_RESERVE_10
            "Rezerva hlásiče 11",                           //EVENT_DETECTOR_RESERVE_11
            "Rezerva hlásiče 12",                           //EVENT_DETECTOR_RESERVE_12
            "Rezerva hlásiče 13",                           //EVENT_DETECTOR_RESERVE_13
            "Přerušené napájecí vedení",                    //EVENT_INTERRUPTED_POWER_LINE
            "Simulovaná aktivace",                          //EVENT_SIMULATED_ACTIVATION
            "Simulovaná porucha",                           //EVENT_SIMULATED_FAILURE
            "Spuštěno blokování poplachů",                  //EVENT_ALARM_BLOCKING_STARTED
            "Ukončeno blokování poplachů",                  //EVENT_ALARM_BLOCKING_ENDED
            "Spuštěn test skupin",                          //EVENT_GROUP_TEST_STARTED
            "Ukončen test skupin"                           //EVENT_GROUP_TEST_ENDED 
        };

        /// <summary>
        /// English labels, reached through EventText[1], kept parallel row for row with the other
        /// two language arrays and with eventTypeDefinition. Its row comments repeat the event
        /// names used in the type table, which is the practical way to check alignment while
        /// editing. The literal at position n must describe the event named in row n of
        /// eventTypeDefinition. Like the other languages, it begins with an empty string for
        /// EVENT_NONE and ends with EVENT_GROUP_TEST_ENDED, the last event the getters recognise.
        /// </summary>
        private static string[] EnglishEventText = 
        {
            "",													//EVENT_NONE
            "Quiescent condition",									//EVENT_QUIESCENT_CONDITION
            "Pre-alarm",											//EVENT_PREALARM
            "Activation of input",									//EVENT_ACTIVATION_OF_INPUT
            "Undefined fault",										//EVENT_UNDEFINED_FAULT
            "Restart CPU",											//EVENT_RESTART_CPU
            "Defective FET",										//EVENT_DEFECTIVE_FET
            "Detector cannot stabilize",							//EVENT_DETECTOR_CANNOT_STABILIZE
            "High voltage/temperature",								//EVENT_HIGH_VOLTAGE_OR_TEMPERATURE
            "Low voltage/temperature",								//EVENT_LOW_VOLTAGE_OR_TEMPERATURE
            "Dusty chamber",										//EVENT_DUSTY_CHAMBER
            "Battery/External source",								//EVENT_BATTERY_OR_EXTERNAL_SOURCE
            "Memory error",											//EVENT_MEMORY_ERROR
            "External fault",										//EVENT_EXTERNAL_FAULT
            "Detector eclipsed",									//EVENT_DETECTOR_ECLIPSED
            "Detector dazzled",										//EVENT_DETECTOR_DAZZLED
            "Detector not set",										//EVENT_DETECTOR_NOT_SET
            "Cover of element opened",								//EVENT_COVER_OF_ELEMENT_OPENED
            "Interrupted line",										//EVENT_INTERRUPTED_LINE
            "Short circuit of line",								//EVENT_SHORT_CIRCUIT_OF_LINE
            "Loss of addresses",									//EVENT_LOSS_OF_ADDRESSES
            "Multiple address",										//EVENT_MULTIPLE_ADDRESS
            "Leakage",												//EVENT_LEAKAGE
            "Error of communication",								//EVENT_ERROR_OF_COMMUNICATION
            "Error of element type",								//EVENT_ERROR_OF_ELEMENT_TYPE
            "Error of element setting",								//EVENT_ERROR_OF_ELEMENT_SETTING
            "Interference of communication",						//EVENT_INTERFERENCE_OF_COMMUNICATION
            "Parity error",											//EVENT_PARITY_ERROR
            "Conditioned alarm",									//EVENT_CONDITIONED_ALARM
            "Section alarm",										//EVENT_SECTION_ALARM
            "General alarm",										//EVENT_GENERAL_ALARM
            "Manual alarm",											//EVENT_MANUAL_ALARM
            "Technological fault",									//EVENT_TECHNOLOGICAL_FAULT
            "Technological alarm",									//EVENT_TECHNOLOGICAL_ALARM
            "End of technological alarm",							//EVENT_END_TECHNOLOGICAL_ALARM
            "Technological event",									//EVENT_TECHNOLOGICAL_EVENT
            "End of technological event",							//EVENT_END_TECHNOLOGICAL_EVENT
            "Address Off",											//EVENT_ADDRESS_OFF
            "Address On",											//EVENT_ADDRESS_ON
            "Siren Off",											//EVENT_SIREN_OFF
            "Siren On",												//EVENT_SIREN_ON
            "Fire control Off",										//EVENT_FIRE_CONTROL_OFF
            "Fire control On",										//EVENT_FIRE_CONTROL_ON
            "TEST of address On",									//EVENT_TEST_OF_ADDRESS_ON
            "TEST of address Off",									//EVENT_TEST_OF_ADDRESS_OFF
            "TEST - quiescent condition",							//EVENT_TEST_QUIESCENT_CONDITION
            "TEST - activation of input",							//EVENT_TEST_ACTIVATION_OF_INPUT
            "TEST - activation of output",							//EVENT_TEST_ACTIVATION_OF_OUTPUT
            "TEST - deactivation of output",						//EVENT_TEST_DEACTIVATION_OF_OUTPUT
            "TEST - fault",											//EVENT_TEST_FAULT
            "Test of signalling",									//EVENT_TEST_OF_SIGNALLING
            "Test of RRE",											//EVENT_TEST_OF_RRE
            "Mass loss of address",									//EVENT_MASS_LOSS_OF_ADDRESS
            "Internal fault of device",								//EVENT_INTERNAL_FAULT_OF_DEVICE
            "Outage of main source",								//EVENT_OUTAGE_OF_MAIN_SOURCE
            "Short circuit ZERO-GROUND",							//EVENT_SHORT_CIRCUIT_ZERO_GROUND
            "Short circuit of output +24V",							//EVENT_SHORT_CIRCUIT_OF_OUTPUT
            "Fault of charging ACCU",								//EVENT_FAULT_OF_CHARGING_AKU
            "Defective ACCU",										//EVENT_DEFECTIVE_AKU
            "Discharged ACCU",										//EVENT_DISCHARGED_AKU
            "Total power failure",									//EVENT_TOTAL_POWER_FAILURE
            "Restart of device",									//EVENT_RESTART_OF_DEVICE
            "Incorrect configuration",								//EVENT_INCORRECT_CONFIGURATION
            "Incorrect program",									//	EVENT_INCORRECT_PROGRAM
            "End of fault",											//EVENT_END_OF_FAULT
            "Summary fault of device",								//EVENT_SUMMARY_FAULT_OF_DEVICE
            "Summary end of fault",									//EVENT_SUMMARY_END_OF_FAULT
            "Triggered RRE",										//EVENT_TRIGERED_RRE
            "FBCP RRE",												//EVENT_FBCP_RRE
            "Activation of output",									//EVENT_ACTIVATION_OF_OUTPUT
            "Deactivation of output",								//EVENT_DEACTIVATION_OF_OUTPUT
            "Start of device",										//EVENT_START_OF_DEVICE
            "Set regime \"NIGHT\"",									//EVENT_SET_REGIME
            "Set regime \"DAY\"",									//EVENT_SET_REGIME2
            "Reset of device",										//EVENT_RESET_OF_DEVICE
            "Activated user timer",									//EVENT_ACTIVATED_USER_TIMER
            "User function triggered",								//EVENT_USER_FUNCTION_TRIGGERED
            "Acknowledge of alarm",									//EVENT_ACKNOWLEDGE_OF_ALARM
            "Selected primary setting",								//EVENT_SELECTED_PRIMARY_SETTING
            "Selected secondary setting",							//EVENT_SELECTED_SECONDARY_SETTING
            "Deleted all events",									//EVENT_DELETED_ALL_EVENTS
            "Error of access code",									//EVENT_ERROR_OF_ACCES_CODE
            "Start of external configuration",						//EVENT_START_OF_EXTERNAL_CONFIGURATION
            "End of external configuration",						//EVENT_END_OF_EXTERNAL_CONFIGURATION
            "Change of weekly program",								//EVENT_CHANGE_OF_WEEKLY_PROGRAM
            "Service access",										//EVENT_SERVICE_ACCES
            "Undefined event",										//EVENT_UNDEFINED_EVENT
            "Low voltage of source",								//EVENT_LOW_VOLTAGE_OF_SOURCE
            "Discharged battery 3V",								//EVENT_DISCHARGED_BATTERY
            "Fault of line/external device",						//EVENT_FAULT_OF_LINE
            "Incompatible hardware",								//EVENT_INCOMPATIBLE_HARDWARE
            "Silent activation of address",							//EVENT_SILENT_ACTIVATION_OF_ADDRESS
            "Silent deactivation of address",						//EVENT_SILENT_DEACTIVATION_OF_ADDRESS
            "Summary fault of device with signaling",				//EVENT_Summary_fault_of_device_with_signaling
            "Data initialised",										//EVENT_Data_initialised
            "Remote desktop connected",								//EVENT_REMOTE_DESKTOP_CONNECTED
            "Remote desktop disconnected",							//EVENT_REMOTE_DESKTOP_DISCONNECTED
            "Remote desktop enabled",								//EVENT_REMOTE_DESKTOP_ENABLED
            "Remote desktop disabled",								//EVENT_REMOTE_DESKTOP_DISABLED
            "Rezerva hlásiče 1",                                    //EVENT_DETECTOR_RESERVE_1
            "Rezerva hlásiče 2",                                    //EVENT_DETECTOR_RESERVE_2
            "Rezerva hlásiče 3",                                    //EVENT_DETECTOR_RESERVE_3
            "Rezerva hlásiče 4",                                    //EVENT_DETECTOR_RESERVE_4
            "Rezerva hlásiče 5",                                    //EVENT_DETECTOR_RESERVE_5
            "Rezerva hlásiče 6",                                    //EVENT_DETECTOR_RESERVE_6
            "Rezerva hlásiče 7",                                    //EVENT_DETECTOR_RESERVE_7
            "Rezerva hlásiče 8",                                    //EVENT_DETECTOR_RESERVE_8
            "Rezerva hlásiče 9",                                    //EVENT_DETECTOR_RESERVE_9
            "Rezerva hlásiče 10",                                   //EVENT_DETECTOR_RESERVE_10
            "Rezerva hlásiče 11",                                   //EVENT_DETECTOR_RESERVE_11
            "Rezerva hlásiče 12",                                   //EVENT_DETECTOR_RESERVE_12
            "Rezerva hlásiče 13",                                   //EVENT_DETECTOR_RESERVE_13
            "Interrupted power line",                               //EVENT_INTERRUPTED_POWER_LINE
            "Simulated activation",                                 //EVENT_SIMULATED_ACTIVATION
            "Simulated failure",                                    //EVENT_SIMULATED_FAILURE
            "Alarm blocking started",                               //EVENT_ALARM_BLOCKING_STARTED
            "Alarm blocking ended",                                 //EVENT_ALARM_BLOCKING_ENDED
            "Group test started",                                   //EVENT_GROUP_TEST_STARTED
            "Group test ended"                                     //EVENT_GROUP_TEST_ENDED           
        };

        /// <summary>
        /// Slovak labels, reached through EventText[2], in the same positional order as the other
        /// tables. One row comment here ends with a comma and another starts with a space. These
        /// are only comments and add or remove no elements, because only the string literals and
        /// the commas between them set positions. When counting rows to check alignment, count the
        /// literals rather than the comment lines.
        /// </summary>
        private static string[] SlovakEventText =
        {
            "",												//EVENT_NONE
            "Kľud",                                         //EVENT_QUIESCENT_CONDITION
            "Predpoplach",                                  //EVENT_PREALARM
            "Aktivácia vstupu",                             //EVENT_ACTIVATION_OF_INPUT
            "Nedefinovaná porucha",                         //EVENT_UNDEFINED_FAULT
            "Reštart CPU",                                  //EVENT_RESTART_CPU
            "Chybný FET",                                   //EVENT_DEFECTIVE_FET
            "Hlásič nejde ustáliť",                         //EVENT_DETECTOR_CANNOT_STABILIZE
            "Veľké napätie/teplota",                        //EVENT_HIGH_VOLTAGE_OR_TEMPERATURE
            "Nízke napätie/teplota",                        //EVENT_LOW_VOLTAGE_OR_TEMPERATURE
            "Zaprášená komora",                             //EVENT_DUSTY_CHAMBER
            "Batéria/Externý zdroj",                        //EVENT_BATTERY_OR_EXTERNAL_SOURCE
            "Chyba pamäte",                                 //EVENT_MEMORY_ERROR
            "Externá porucha",                              //EVENT_EXTERNAL_FAULT
            "Hlásič zatienený",                             //EVENT_DETECTOR_ECLIPSED
            "Hlásič oslnený",                               //EVENT_DETECTOR_DAZZLED
            "Hlásič nenastavený",                           //EVENT_DETECTOR_NOT_SET
            "Otvorený kryt prvku",                          //EVENT_COVER_OF_ELEMENT_OPENED
            "Prerušené vedenie",                            //EVENT_INTERRUPTED_LINE
            "Skrat vedenia",                                //EVENT_SHORT_CIRCUIT_OF_LINE
            "Strata adresy",                                //EVENT_LOSS_OF_ADDRESSES
            "Násobná adresa",                               //EVENT_MULTIPLE_ADDRESS
            "Zvod",                                         //EVENT_LEAKAGE
            "Chyba komunikácie",                            //EVENT_ERROR_OF_COMMUNICATION
            "Chyba typu prvku",                             //EVENT_ERROR_OF_ELEMENT_TYPE
            "Chyba nastavenia prvku",                       //EVENT_ERROR_OF_ELEMENT_SETTING
            "Rušenie komunikácie",                          //EVENT_INTERFERENCE_OF_COMMUNICATION
            "Chyba parity",                                 //EVENT_PARITY_ERROR
            "Podmienený poplach",                           //EVENT_CONDITIONED_ALARM
            "Úsekový poplach",                              //EVENT_SECTION_ALARM
            "Všeobecný poplach",                            //EVENT_GENERAL_ALARM
            "Manuálny poplach",                             //EVENT_MANUAL_ALARM
            "Technologická porucha",                        //EVENT_TECHNOLOGICAL_FAULT
            "Technologický poplach",                        //EVENT_TECHNOLOGICAL_ALARM
            "Koniec technologického poplachu",              //EVENT_END_TECHNOLOGICAL_ALARM
            "Technologická udalosť",                        //EVENT_TECHNOLOGICAL_EVENT
            "Koniec technologickej udalosti",               //EVENT_END_TECHNOLOGICAL_EVENT
            "Adresa vypnutá",                               //EVENT_ADDRESS_OFF
            "Adresa zapnutá",                               //EVENT_ADDRESS_ON
            "Siréna vypnutá",                               //EVENT_SIREN_OFF
            "Siréna zapnutá",                               //EVENT_SIREN_ON
            "Požiarne ovládanie vypnuté",                   //EVENT_FIRE_CONTROL_OFF
            "Požiarne ovládanie zapnuté",                   //EVENT_FIRE_CONTROL_ON
            "Zapnutý TEST adresy",                          //EVENT_TEST_OF_ADDRESS_ON
            "Vypnutý TEST adresy",                          //EVENT_TEST_OF_ADDRESS_OFF
            "TEST - kľudový stav",                          //EVENT_TEST_QUIESCENT_CONDITION
            "TEST - aktivácia vstupu",                      //EVENT_TEST_ACTIVATION_OF_INPUT
            "TEST - aktivácia výstupu",                     //EVENT_TEST_ACTIVATION_OF_OUTPUT
            "TEST - deaktivácia výstupu",                   //EVENT_TEST_DEACTIVATION_OF_OUTPUT
            "TEST - porucha",                               //EVENT_TEST_FAULT
            "Test signalizácie",                            //EVENT_TEST_OF_SIGNALLING
            "Skúška ZDP",                                   //EVENT_TEST_OF_RRE
            "Hromadná strata adries",                       //EVENT_MASS_LOSS_OF_ADDRESS
            "Interná porucha zariadenia",                   //EVENT_INTERNAL_FAULT_OF_DEVICE
            "Výpadok hlavného zdroja",                      //EVENT_OUTAGE_OF_MAIN_SOURCE
            "Skrat NULA-ZEM",                               //EVENT_SHORT_CIRCUIT_ZERO_GROUND
            "Skrat výstupu +24V",                           //EVENT_SHORT_CIRCUIT_OF_OUTPUT
            "Porucha nabíjania AKU",                        //EVENT_FAULT_OF_CHARGING_AKU
            "Chybný AKU",                                   //EVENT_DEFECTIVE_AKU
            "Vybitý AKU",                                   //EVENT_DISCHARGED_AKU
            "Totálny výpadok napájania",                    //EVENT_TOTAL_POWER_FAILURE
            "Reštart zariadenia",                           //EVENT_RESTART_OF_DEVICE
            "Chybná konfigurácia",                          //EVENT_INCORRECT_CONFIGURATION
            "Chybný program",                               //EVENT_INCORRECT_PROGRAM
            "Koniec poruchy",                               //EVENT_END_OF_FAULT
            "Sumárna porucha zariadenia",                   //EVENT_SUMMARY_FAULT_OF_DEVICE
            "Sumárny koniec poruchy",                       //EVENT_SUMMARY_END_OF_FAULT
            "Spustené ZDP",                                 //EVENT_TRIGERED_RRE
            "OPPO ZDP",                                     //EVENT_FBCP_RRE
            "Aktivácia výstupu",                            //EVENT_ACTIVATION_OF_OUTPUT
            "Deaktivácia výstupu",                          //EVENT_DEACTIVATION_OF_OUTPUT
            "Štart zariadenia",                             //EVENT_START_OF_DEVICE
            "Nastavený režim \"NOC\"",                      //EVENT_SET_REGIME
            "Nastavený režim \"DEŇ\"",                      //EVENT_SET_REGIME2
            "Zariadenie nulované",                          //EVENT_RESET_OF_DEVICE
            "Aktivovaný užívateľský časovač",               //EVENT_ACTIVATED_USER_TIMER
            "Užívateľská funkcia spustená",                 //EVENT_USER_FUNCTION_TRIGGERED
            "Kvitácia poplachu",                            //EVENT_ACKNOWLEDGE_OF_ALARM
            "Zvolené primárne nastavenie",                  //EVENT_SELECTED_PRIMARY_SETTING
            "Zvolené sekundárne nastavenie",                //EVENT_SELECTED_SECONDARY_SETTING
            "Zmazané všetky udalosti",                      //EVENT_DELETED_ALL_EVENTS
            "Chyba prístupového kódu",                      //EVENT_ERROR_OF_ACCES_CODE
            "Štart externej konfigurácie",                  //EVENT_START_OF_EXTERNAL_CONFIGURATION
            "Koniec externej konfigurácie",                 //EVENT_END_OF_EXTERNAL_CONFIGURATION
            "Zmena týždenného programu",                    //EVENT_CHANGE_OF_WEEKLY_PROGRAM
            "Servisný prístup",                             //EVENT_SERVICE_ACCES
            "Nedefinovaná udalosť",                         // EVENT_UNDEFINED_EVENT
            "Nízke napätie zdroja",                         //EVENT_LOW_VOLTAGE_OF_SOURCE
            "Vybitá batéria 3V",                            //EVENT_DISCHARGED_BATTERY
            "Porucha vedenia/externého zariadenia",         //EVENT_FAULT_OF_LINE
            "Nekompatibilný hardvér",                       //EVENT_INCOMPATIBLE_HARDWARE
            "Tichá aktivace adresy",                        //EVENT_SILENT_ACTIVATION_OF_ADDRESS
            "Tichá deaktivace adresy",                      //EVENT_SILENT_DEACTIVATION_OF_ADDRESS
            "Sumární porucha zařízení so signalizáciou",    //EVENT_Summary_fault_of_device_with_signaling,
            "Dáta inicializovaná",                          //EVENT_Data_initialised
            "Pripojené vzdialené zobrazenie",               //EVENT_REMOTE_DESKTOP_CONNECTED
            "Odpojené vzdialené zobrazenie",                //EVENT_REMOTE_DESKTOP_DISCONNECTED
            "Povolené vzdialené zobrazenie",                //EVENT_REMOTE_DESKTOP_ENABLED
            "Zakázané vzdialené zobrazenie",                //EVENT_REMOTE_DESKTOP_DISABLED
            "Rezerva hlásiče 1",                            //EVENT_DETECTOR_RESERVE_1
            "Rezerva hlásiče 2",                            //EVENT_DETECTOR_RESERVE_2
            "Rezerva hlásiče 3",                            //EVENT_DETECTOR_RESERVE_3
            "Rezerva hlásiče 4",                            //EVENT_DETECTOR_RESERVE_4
            "Rezerva hlásiče 5",                            //EVENT_DETECTOR_RESERVE_5
            "Rezerva hlásiče 6",                            //EVENT_DETECTOR_RESERVE_6
            "Rezerva hlásiče 7",                            //EVENT_DETECTOR_RESERVE_7
            "Rezerva hlásiče 8",                            //EVENT_DETECTOR_RESERVE_8
            "Rezerva hlásiče 9",                            //EVENT_DETECTOR_RESERVE_9
            "Rezerva hlásiče 10",                           //EVENT_DETECTOR_RESERVE_10
            "Rezerva hlásiče 11",                           //EVENT_DETECTOR_RESERVE_11
            "Rezerva hlásiče 12",                           //EVENT_DETECTOR_RESERVE_12
            "Rezerva hlásiče 13",                           //EVENT_DETECTOR_RESERVE_13
            "Prerušené napájacie vedenie",                  //EVENT_INTERRUPTED_POWER_LINE
            "Simulovaná aktivácia",                         //EVENT_SIMULATED_ACTIVATION
            "Simulovaná porucha",                           //EVENT_SIMULATED_FAILURE
            "Spustené blokovanie poplachov",                //EVENT_ALARM_BLOCKING_STARTED
            "Ukončené blokovanie poplachov",                //EVENT_ALARM_BLOCKING_ENDED
            "Spustený test skupín",                         //EVENT_GROUP_TEST_STARTED
            "Ukončený test skupín"                          //EVENT_GROUP_TEST_ENDED
        };        

        /// <summary>
        /// Groups the label arrays by language index (0 Czech, 1 English, 2 Slovak), so a label is
        /// read as EventText[language][eventId]. Reordering the inner arrays renumbers the
        /// languages for every caller. This declaration must stay below the three arrays, because
        /// C# runs static field initializers in textual order. Placed above them, it would capture
        /// null references and any text lookup would throw NullReferenceException. Neither index is
        /// checked, so a language above 2 or an id past the last label throws
        /// IndexOutOfRangeException. The inner arrays are the same objects as the private fields,
        /// so writing an element through EventText changes those arrays too.
        /// </summary>
        public static string[][] EventText = new string[][]
        {
            CzechEventText,
            EnglishEventText,
            SlovakEventText
        };

        /// <summary>
        /// Returns the listing category of an event id by reading listingType from that row of
        /// eventTypeDefinition. Ids past the end map to EVENT_TYPE_LISTING_OTHER, the listing also
        /// stored for the reserve rows and EVENT_UNDEFINED_EVENT, so an unknown id is grouped with
        /// them rather than rejected. Examples: 2 (EVENT_PREALARM) gives EVENT_TYPE_LISTING_ALARM,
        /// 37 (EVENT_ADDRESS_OFF) gives EVENT_TYPE_LISTING_ON_OFF, and 200 gives
        /// EVENT_TYPE_LISTING_OTHER. The parameter is named after the text arrays because the same
        /// id indexes both the labels and this table.
        /// </summary>
        public static EVENT_TYPE_LISTING GetEventListingType(int EventTextId)
        {
            // Only the upper bound is tested. An id of 119 or more takes the default branch. A
            // negative id passes this test, and the array access below then throws
            // IndexOutOfRangeException, so callers must pass an id that is zero or greater.
            if (EventTextId < eventTypeDefinition.Length)
            {
                // Returns the enum by value and never the row object, so the caller cannot change
                // the stored classification.
                return eventTypeDefinition[EventTextId].listingType;
            }
            else
            {
                // The first id to land here is 119, one past the last row. Returning OTHER puts an
                // unrecognised event in the same catch-all category as the reserved and undefined
                // events instead of throwing.
                return EVENT_TYPE_LISTING.EVENT_TYPE_LISTING_OTHER;          // default case
            }
        }

        /// <summary>
        /// Returns the active state of an event id from the activeStateType column of
        /// eventTypeDefinition, or ACTIVE_STATE_TYPE_NONE for ids past the end. It checks the bound
        /// itself and does not call GetEventListingType. For an unknown id the two getters together
        /// yield NONE and OTHER, the same pair stored for EVENT_UNDEFINED_EVENT and the reserve
        /// rows. Examples: 3 (EVENT_ACTIVATION_OF_INPUT) gives ACTIVE_STATE_TYPE_ACTIVE_INPUT, 38
        /// (EVENT_ADDRESS_ON) gives ACTIVE_STATE_TYPE_NONE, and 69 (EVENT_ACTIVATION_OF_OUTPUT)
        /// gives ACTIVE_STATE_TYPE_ACTIVE_OUTPUT.
        /// </summary>
        public static ACTIVE_STATE_TYPE GetEventActiveStateType(int EventTextId)
        {
            // Uses the same bound rule as GetEventListingType. Ids from 119 up get the default. A
            // negative id is not caught here and throws IndexOutOfRangeException when the array is
            // indexed.
            if (EventTextId < eventTypeDefinition.Length)
            {
                // Within the ERROR listing, this column is what separates rows.
                // EVENT_INTERNAL_FAULT_OF_DEVICE (id 53) returns ACTIVE_STATE_TYPE_ERROR, while
                // EVENT_END_OF_FAULT (id 64) returns ACTIVE_STATE_TYPE_NONE, although both rows
                // are listed under EVENT_TYPE_LISTING_ERROR.
                return eventTypeDefinition[EventTextId].activeStateType;
            }
            else
            {
                // Returning NONE for an unknown id matches the value stored for the reserve rows
                // 99 to 111. An id beyond the table is therefore treated like a known event that
                // sets no active state.
                return ACTIVE_STATE_TYPE.ACTIVE_STATE_TYPE_NONE;          
            }
        }
    }
}
