/*
 * Builds two fixed tables of "special" items, one per equipment family, by calling CheckCustom
 * once for each item. LoadCvExceptions covers 16 valve-related groups and LoadLvExceptions covers
 * 6 level-instrument groups. Both methods first empty the shared m_ExceptionArray. Each then
 * reuses one typeException record, setting its nComponentOrder and szComponent before each group
 * so that the calls in that group see that group's order and heading. Errors go to
 * ExceptionHandler: interactive mode (iAppMode 0) reports the error and returns, and any other
 * mode logs it and ends the process with exit code 7.
 */
namespace ZalvaRia
{
    using System;
    using System.ComponentModel;

    public partial class QSRC : Component
    {
        /// <summary>
        /// Walks the valve-side item list group by group. Group order numbers run from 0 (Fluid
        /// Medium) to 15 (Additional Airset). Each group sets the shared record's order and
        /// heading, then makes one CheckCustom call per item. The sequence of statements is the
        /// grouping: a call belongs to whichever nComponentOrder and szComponent were assigned last
        /// above it. Moving a call across a group boundary therefore files it under a different
        /// heading and order number.
        /// </summary>
        private void LoadCvExceptions()
        {

            // A single try wraps the whole list. An exception from any CheckCustom call skips
            // every item after it, including all later groups, and goes straight to the catch
            // below.
            try
            {

                // Clearing first means entries from an earlier run of either load method do not
                // carry over. Because Clear runs before the first CheckCustom call, a failure
                // partway leaves the array emptied rather than holding its previous contents.
                m_ExceptionArray.Clear();
                // One record is shared by every call and passed by ref. Only its component order
                // and heading are set in this method. Any other fields stay at whatever the
                // typeException constructor gives them, unless CheckCustom changes them.
                typeException dummyException = new typeException();

                // Order 0 is the first group. The numbers climb by one per group, so Trim, the
                // sixth group, carries 5 and Additional Airset, the sixteenth, carries 15.
                dummyException.nComponentOrder = 0;
                dummyException.szComponent = "Fluid Medium";
                // Every call follows one shape: a dotted path ending in a b-prefixed name, a
                // dotted path to the value, and a display label. The paths are not rooted
                // uniformly (Parameters, Special, ValveSelection, Reducers, Positioner and others
                // appear), and each string is passed exactly as written. An edited path must keep
                // the form CheckCustom resolves.
                CheckCustom("Parameters.Specials.bcustomfluid", "Parameters.Sizing.ServiceData.ServiceConditions.sFluidType", "Fluid Type", ref dummyException);
                // This call reuses the same first path as the line above, so one flag covers both
                // the fluid type and fluid name items.
                CheckCustom("Parameters.Specials.bcustomfluid", "Parameters.Sizing.ServiceData.ServiceConditions.sFluidName", "Fluid Name", ref dummyException);


                // The heading changes here. From this point, calls are tagged with order 1 until
                // the next assignment.
                dummyException.nComponentOrder = 1;
                dummyException.szComponent = "Pipe Data";
                // All eight pipe items, inlet and outlet size, schedule, OD and wall, share the
                // single bPipeData path. They are checked against one setting rather than one
                // setting each.
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fInletSize", "Pipe Inlet Size", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.sInletSchedule", "Pipe Inlet Schedule", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fInletOD", "Pipe Inlet OD", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fInletWall", "Pipe Inlet Wall", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fOutletSize", "Pipe Outlet Size", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.sOutletSchedule", "Pipe Outlet Schedule", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fOutletOD", "Pipe Outlet OD", ref dummyException);
                CheckCustom("Parameters.Specials.bPipeData", "Parameters.Sizing.ServiceData.PipeData.fOutletWall", "Pipe Outlet Wall", ref dummyException);


                // Group 2 holds nine end-connection items. Unlike the pipe group, each inlet and
                // outlet attribute here has its own path.
                dummyException.nComponentOrder = 2;
                dummyException.szComponent = "Valve End Connections";
                // Inlet items come first and outlet items follow in matching order: size, rating,
                // schedule, contact finish.
                CheckCustom("Parameters.Specials.bInletSize", "Parameters.Configuration.Valve.svfInletSize", "Inlet Size", ref dummyException);
                CheckCustom("Parameters.Specials.bInRating", "Parameters.Configuration.Valve.svsInletRating", "Inlet Rating", ref dummyException);
                CheckCustom("Parameters.Specials.bInSch", "Parameters.Configuration.Valve.svInletSchedule", "Inlet Schedule", ref dummyException);
                CheckCustom("Parameters.Specials.bInConFin", "Parameters.Configuration.Valve.svsInletContactFaceFinish", "Inlet Contact Finish", ref dummyException);
                CheckCustom("Parameters.Specials.bOutletSize", "Parameters.Configuration.Valve.svfOutletSize", "Outlet Size", ref dummyException);
                CheckCustom("Parameters.Specials.bOutRating", "Parameters.Configuration.Valve.svsOutletRating", "Outlet Rating", ref dummyException);
                CheckCustom("Parameters.Specials.bOutSch", "Parameters.Configuration.Valve.svOutletSchedule", "Outlet Schedule", ref dummyException);
                CheckCustom("Parameters.Specials.bOutConFin", "Parameters.Configuration.Valve.svsOutContactFaceFinish", "Outlet Contact Finish", ref dummyException);
                // The last item in this group draws its value from the ValveSelection branch,
                // while the eight before it read from Configuration.Valve.
                CheckCustom("Parameters.Specials.bEndConnection", "Parameters.Sizing.ValveActuator.ValveSelection.svsEndConnection", "End Connections", ref dummyException);

                // Group 3 has four body items. The labels keep the order given here.
                dummyException.nComponentOrder = 3;
                dummyException.szComponent = "Valve Body";
                // This pair uses shorter paths (Special.bValveSize and
                // ValveSelection.svfValveSize) than the Parameters-rooted calls around it. They
                // are passed through unchanged like every other string.
                CheckCustom("Special.bValveSize", "ValveSelection.svfValveSize", "Body Size", ref dummyException);
                CheckCustom("Parameters.Specials.bModelNum", "Parameters.Sizing.ValveActuator.ValveSelection.svsModelNum", "Model Number", ref dummyException);
                CheckCustom("Parameters.Specials.bBodyMaterial", "Parameters.Sizing.ValveActuator.ValveSelection.svsBodyMaterial", "Body Material", ref dummyException);
                CheckCustom("Parameters.Specials.bRating", "Parameters.Sizing.ValveActuator.ValveSelection.svsValveRating", "Body Rating", ref dummyException);

                // Group 4 has two bonnet items. Bonnet type reads from ValveSelection and bonnet
                // material from Configuration.Materials.
                dummyException.nComponentOrder = 4;
                dummyException.szComponent = "Valve Bonnet";
                CheckCustom("Parameters.Specials.bBonnetType", "Parameters.Sizing.ValveActuator.ValveSelection.svsBonnetType", "Bonnet Type", ref dummyException);
                // Even though this is a material, it stays under the Valve Bonnet heading because
                // it sits after the group 4 assignment. The general Materials group comes later,
                // as order 7.
                CheckCustom("Parameters.Specials.bBonnetMaterial", "Parameters.Configuration.Materials.svsBonnet", "Bonnet Material", ref dummyException);

                // Group 5 mixes trim construction items with trim material items, eight calls in
                // all, and every one has its own flag path.
                dummyException.nComponentOrder = 5;
                dummyException.szComponent = "Trim";
                CheckCustom("Parameters.Specials.bTrimType", "Parameters.Sizing.ValveActuator.ValveSelection.svsTrimType", "Trim Type", ref dummyException);
                CheckCustom("Parameters.Specials.bPlugType", "Parameters.Configuration.Valve.ConstructionDetails.svsPlugType", "Plug Type", ref dummyException);
                CheckCustom("Parameters.Specials.bLeakageClass", "Parameters.Sizing.ValveActuator.ValveSelection.svsLeakageClass", "Leakage Class", ref dummyException);
                CheckCustom("Parameters.Specials.bSeatRingType", "Parameters.Configuration.Valve.ConstructionDetails.svsSeatRingType", "Seat Ring Type", ref dummyException);
                // Rated Cv is listed under Trim, between seat ring type and stem material, so it
                // takes order 5 and the Trim heading.
                CheckCustom("Parameters.Specials.bSpecifyCv", "Parameters.Sizing.ValveActuator.ValveSelection.svfRatedCv", "Rated Cv", ref dummyException);
                CheckCustom("Parameters.Specials.bMatStem", "Parameters.Configuration.Materials.svsStemShaft", "Stem Material", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPlug", "Parameters.Configuration.Materials.svsPlug", "Plug Material", ref dummyException);
                CheckCustom("Parameters.Specials.bMatSeatRing", "Parameters.Configuration.Materials.svsSeatRing", "Seat Ring Material", ref dummyException);


                // Group 6 has seven actuator items. All of them use flag paths rooted at
                // Special.Actuator and value paths under Sizing.ValveActuator.Actuator.
                dummyException.nComponentOrder = 6;
                dummyException.szComponent = "Actuator";
                // These calls can share labels with other groups, such as "Model" and "Action".
                // The component heading held in the shared record at the time of the call is what
                // tells them apart.
                CheckCustom("Special.Actuator.bActuatorType", "Parameters.Sizing.ValveActuator.Actuator.svsType", "Actuator Type", ref dummyException);
                CheckCustom("Special.Actuator.bFailPosition", "Parameters.Sizing.ValveActuator.Actuator.svsFailPosition", "Fail Position", ref dummyException);
                CheckCustom("Special.Actuator.bAction", "Parameters.Sizing.ValveActuator.Actuator.svsAction", "Action", ref dummyException);
                CheckCustom("Special.Actuator.bModel", "Parameters.Sizing.ValveActuator.Actuator.svsModel", "Model", ref dummyException);
                CheckCustom("Special.Actuator.bSize", "Parameters.Sizing.ValveActuator.Actuator.svsSize", "Size", ref dummyException);
                CheckCustom("Special.Actuator.bSpringRange", "Parameters.Sizing.ValveActuator.Actuator.svsSpringRange", "Spring Range", ref dummyException);
                CheckCustom("Special.Actuator.bMountingPosition", "Parameters.Sizing.ValveActuator.Actuator.svsMounting", "Mounting Position", ref dummyException);

                // Group 7 is the largest block of materials, twenty calls covering trim, packing
                // and body hardware. The labels carry their own sub-prefix (Trim, Packing, Body)
                // because they all share the single Materials heading.
                dummyException.nComponentOrder = 7;
                dummyException.szComponent = "Materials";
                // The first five labels start with "Trim" but fall under order 7 and the Materials
                // heading, not order 5. The group is decided by the preceding assignments, not by
                // the label text.
                CheckCustom("Parameters.Specials.bMatRetainer", "Parameters.Configuration.Materials.svsRetainer", "Trim Retainer/Cage", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPin", "Parameters.Configuration.Materials.svsPin", "Trim Pin", ref dummyException);
                CheckCustom("Parameters.Specials.bMatSRGasket", "Parameters.Configuration.Materials.svsSeatRingGasket", "Trim Seat Ring Gasket", ref dummyException);
                CheckCustom("Parameters.Specials.bMatFlatCoSpring", "Parameters.Configuration.Materials.svsFlatConicalSpring", "Trim Flat Conical Spring", ref dummyException);
                CheckCustom("Parameters.Specials.bMatBushing", "Parameters.Configuration.Materials.svsBushing", "Trim Bushing", ref dummyException);
                // Construction Group reads from Valve.ConstructionDetails rather than
                // Configuration.Materials, while sitting in the Materials group.
                CheckCustom("Parameters.Specials.bMatGroup", "Parameters.Configuration.Valve.ConstructionDetails.svsMaterialGroup", "Construction Group", ref dummyException);
                CheckCustom("Parameters.Specials.bPacking", "Parameters.Sizing.ValveActuator.ValveSelection.svsPacking", "Packing", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackBoxRW", "Parameters.Configuration.Materials.svsPackingBoxRingW", "Packing Box Ring Washer", ref dummyException);
                CheckCustom("Parameters.Specials.bMatRetainRing", "Parameters.Configuration.Materials.svsRetainingRing", "Packing Retaining Ring", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackFlange", "Parameters.Configuration.Materials.svsPackingFlange", "Packing Flange", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackFollow", "Parameters.Configuration.Materials.svsPackingFollower", "Packing Follower", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackNuts", "Parameters.Configuration.Materials.svsPackingFlangeNuts", "Packing Flange Nuts", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackStuds", "Parameters.Configuration.Materials.svsPackingFlangeStuds", "Packing Flange Studs", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackORing", "Parameters.Configuration.Materials.svsPackingORing", "Packing O Ring", ref dummyException);
                CheckCustom("Parameters.Specials.bMatPackSpacer", "Parameters.Configuration.Materials.svsPackingSpacer", "Packing Spacer", ref dummyException);
                CheckCustom("Parameters.Specials.bMatSpacerTube", "Parameters.Configuration.Materials.svsSpacerTube", "Packing Spacer Tube", ref dummyException);
                CheckCustom("Parameters.Specials.bMatSafetyPlug", "Parameters.Configuration.Materials.svsSafetyPlug", "Packing Safety Pin", ref dummyException);
                CheckCustom("Parameters.Specials.bMatBodyStuds", "Parameters.Configuration.Materials.svsBodyStuds", "Body Studs", ref dummyException);
                CheckCustom("Parameters.Specials.bMatBodyNuts", "Parameters.Configuration.Materials.svsBodyNuts", "Body Nuts", ref dummyException);
                CheckCustom("Parameters.Specials.bMatBodyGasket", "Parameters.Configuration.Materials.svsBodyGasket", "Body Gasket", ref dummyException);

                // Group 8 has ten reducer items: five for the inlet, then the same five attributes
                // for the outlet in the same order.
                dummyException.nComponentOrder = 8;
                dummyException.szComponent = "Reducers";
                // The value paths in this group are rooted at Reducers for type, schedule and
                // material, and at Reducer for the large and small end sizes. Each string is used
                // exactly as written.
                CheckCustom("Special.Reducers.bInletType", "Reducers.svsInletType", "Inlet Type", ref dummyException);
                CheckCustom("Special.Reducers.bInletLargeEnd", "Reducer.svsInletLargeEnd", "Inlet Large Size", ref dummyException);
                CheckCustom("Special.Reducers.bInletSmallEnd", "Reducer.svsInletSmallEnd", "Inlet Small Size", ref dummyException);
                CheckCustom("Special.Reducers.bInletSchedule", "Reducers.svsInletPipeSchedule", "Inlet Pipe Schedule", ref dummyException);
                CheckCustom("Special.Reducers.bInletMaterial", "Reducers.svsInletMaterial", "Inlet Material", ref dummyException);
                CheckCustom("Special.Reducers.bOutletType", "Reducers.svsOutletType", "Outlet Type", ref dummyException);
                CheckCustom("Special.Reducers.bOutletLargeEnd", "Reducer.svsOutletLargeEnd", "Outlet Large Size", ref dummyException);
                CheckCustom("Special.Reducers.bOutletSmallEnd", "Reducer.svsOutletSmallEnd", "Outlet Small Size", ref dummyException);
                CheckCustom("Special.Reducers.bOutletSchedule", "Reducers.svsOutletPipeSchedule", "Outlet Pipe Schedule", ref dummyException);
                CheckCustom("Special.Reducers.bOutletMaterial", "Reducers.svsOutletMaterial", "Outlet Material", ref dummyException);

                // Group 9 is the positioner, with twenty-seven calls. The first eleven and the
                // agency and approval items read under Configuration.Accessories.Positioner, and
                // the rest use shorter Positioner-rooted value paths.
                dummyException.nComponentOrder = 9;
                dummyException.szComponent = "Positioner";
                // "Type" and "Model" here repeat labels used in other groups. The Positioner
                // heading set just above keeps these entries distinct.
                CheckCustom("Special.Positioner.bType", "Parameters.Configuration.Accessories.Positioner.svsPositionerType", "Type", ref dummyException);
                CheckCustom("Special.Positioner.bMfg", "Parameters.Configuration.Accessories.Positioner.svsMfg", "Manufacturer", ref dummyException);
                CheckCustom("Special.Positioner.bModel", "Parameters.Configuration.Accessories.Positioner.svsModel", "Model", ref dummyException);
                CheckCustom("Special.Positioner.bInputSignal", "Parameters.Configuration.Accessories.Positioner.svsInputSignal", "Input Signal", ref dummyException);
                CheckCustom("Special.Positioner.bAction", "Parameters.Configuration.Accessories.Positioner.svsAction", "Action", ref dummyException);
                CheckCustom("Special.Positioner.bCamCharacter", "Parameters.Configuration.Accessories.Positioner.svsCamChar", "Cam Character", ref dummyException);
                CheckCustom("Special.Positioner.bAirConnection", "Parameters.Configuration.Accessories.Positioner.svsAirConn", "Air Connection", ref dummyException);
                CheckCustom("Special.Positioner.bElecConnection", "Parameters.Configuration.Accessories.Positioner.svsElecConn", "Electrical Connection", ref dummyException);
                CheckCustom("Special.Positioner.bRange", "Parameters.Configuration.Accessories.Positioner.svsRange", "Range", ref dummyException);
                CheckCustom("Special.Positioner.bAirset", "Parameters.Configuration.Accessories.Positioner.svsAirset", "Airset", ref dummyException);
                CheckCustom("Special.Positioner.bAirsetGauge", "Parameters.Configuration.Accessories.Positioner.svsAirsetGauge", "Airset Gauge", ref dummyException);
                // From Pneumatics onward, most value paths drop the
                // Parameters.Configuration.Accessories prefix and start directly at Positioner.
                CheckCustom("Special.Positioner.bPneumatics", "Positioner.svsPneumatics", "Pneumatics", ref dummyException);
                CheckCustom("Special.Positioner.bPositionTransmit", "Positioner.svsPositionTransmit", "Position Transmit", ref dummyException);
                CheckCustom("Special.Positioner.bTropicalization", "Positioner.svsTropicalization", "Tropicalization", ref dummyException);
                CheckCustom("Special.Positioner.bRemoteMount", "Positioner.svsRemoteMount", "Remote Mount", ref dummyException);
                CheckCustom("Special.Positioner.bMountingKit", "Positioner.svsMountingKit", "Mounting Kit", ref dummyException);
                CheckCustom("Special.Positioner.bDiagnosticLevel", "Positioner.svsDiagLevel", "Diagnostic Level", ref dummyException);
                CheckCustom("Special.Positioner.bDoubleActing", "Positioner.svsDoubleActing", "Double Acting", ref dummyException);
                CheckCustom("Special.Positioner.bOffShoreService", "Positioner.svsOffShoreService", "Off-Shore Service", ref dummyException);
                CheckCustom("Special.Positioner.bOptionBoard", "Positioner.svsOptionBoard", "Option Board", ref dummyException);
                // Splitter Block takes its flag from Parameters.Specials.bPositioner, not from a
                // Special.Positioner path like its neighbours. It still falls under order 9
                // because of where it sits.
                CheckCustom("Parameters.Specials.bPositioner", "Positioner.svsSplitterBlock", "Splitter Block", ref dummyException);
                CheckCustom("Special.Positioner.bLightningProtection", "Positioner.svsLightningProtection", "Lightning Protection", ref dummyException);
                // The four agency and approval items return to the longer
                // Configuration.Accessories.Positioner value paths.
                CheckCustom("Special.Positioner.bAgency", "Parameters.Configuration.Accessories.Positioner.svsAgency", "Agency", ref dummyException);
                CheckCustom("Special.Positioner.bApproval", "Parameters.Configuration.Accessories.Positioner.svsApproval", "Approval", ref dummyException);
                CheckCustom("Special.Positioner.bApprovalDesc", "Parameters.Configuration.Accessories.Positioner.svsApprovalDesc", "Approval Description", ref dummyException);
                CheckCustom("Special.Positioner.bApprovalNote", "Parameters.Configuration.Accessories.Positioner.svsApprovalNote", "Approval Note", ref dummyException);
                // Enclosure Rating ends the positioner group. The next assignment switches the
                // record to order 10 before any transducer call runs.
                CheckCustom("Special.Positioner.bEnclosureRating", "Positioner.svsEnclosureRating", "Enclosure Rating", ref dummyException);


                // Group 10 has sixteen transducer items. Every flag path is rooted at
                // Special.Transducer and every value path at Transducer.
                dummyException.nComponentOrder = 10;
                dummyException.szComponent = "Transducer";
                // Manufacturer, Model and the approval labels recur in the solenoid and switch
                // groups. Each group's own heading is what separates them.
                CheckCustom("Special.Transducer.bMfg", "Transducer.svsMfg", "Manufacturer", ref dummyException);
                CheckCustom("Special.Transducer.bModel", "Transducer.svsModel", "Model", ref dummyException);
                CheckCustom("Special.Transducer.bAction", "Transducer.svsAction", "Action", ref dummyException);
                CheckCustom("Special.Transducer.bAirConnection", "Transducer.svsAirConnection", "Air Connection", ref dummyException);
                CheckCustom("Special.Transducer.bElecConnection", "Transducer.svsElecConnection", "Electrical Connection", ref dummyException);
                CheckCustom("Special.Transducer.bMount", "Transducer.svsMount", "Mount", ref dummyException);
                CheckCustom("Special.Transducer.bInputSignal", "Transducer.svsInputSignal", "Input Signal", ref dummyException);
                CheckCustom("Special.Transducer.bOutputSignal", "Transducer.svsOutputSignal", "Output Signal", ref dummyException);
                CheckCustom("Special.Transducer.bRange", "Transducer.svsRange", "Range", ref dummyException);
                CheckCustom("Special.Transducer.bAirset", "Transducer.svsAirset", "Airset", ref dummyException);
                CheckCustom("Special.Transducer.bAirsetGauge", "Transducer.svsAirsetGauge", "Airset Gauge", ref dummyException);
                CheckCustom("Special.Transducer.bAgency", "Transducer.svsAgency", "Agency", ref dummyException);
                CheckCustom("Special.Transducer.bApproval", "Transducer.svsApproval", "Approval", ref dummyException);
                CheckCustom("Special.Transducer.bApprovalDesc", "Transducer.svsApprovalDesc", "Approval Description", ref dummyException);
                CheckCustom("Special.Transducer.bApprovalNote", "Transducer.svsApprovalNote", "Approval Note", ref dummyException);
                CheckCustom("Special.Transducer.bEnclosureRating", "Transducer.svsEnclosureRating", "Enclosure Rating", ref dummyException);

                // Group 11 has sixteen solenoid items, again with paired Special.Solenoid flag
                // paths and Solenoid value paths.
                dummyException.nComponentOrder = 11;
                dummyException.szComponent = "Solenoid";
                CheckCustom("Special.Solenoid.bType", "Solenoid.svsType", "Type", ref dummyException);
                CheckCustom("Special.Solenoid.bMfg", "Solenoid.svsMfg", "Manufacturer", ref dummyException);
                CheckCustom("Special.Solenoid.bPosition", "Solenoid.svsPosition", "Position", ref dummyException);
                CheckCustom("Special.Solenoid.bAction", "Solenoid.svsAction", "Action", ref dummyException);
                CheckCustom("Special.Solenoid.bVoltage", "Solenoid.svsVoltage", "Voltage", ref dummyException);
                CheckCustom("Special.Solenoid.bValveSize", "Solenoid.svsValveSize", "Solenoid Valve Size", ref dummyException);
                // Rated Cv here is the solenoid's own item under the Solenoid heading. It is
                // separate from the valve's Rated Cv listed under Trim.
                CheckCustom("Special.Solenoid.bRatedCv", "Solenoid.svsRatedCv", "Solenoid Valve Cv", ref dummyException);
                // The label reads "Max Shutoff" while the value path ends in svsMaxAllow. Label
                // and path are independent strings, and only the label is display text.
                CheckCustom("Special.Solenoid.bMaxShutoff", "Solenoid.svsMaxAllow", "Max Shutoff", ref dummyException);
                CheckCustom("Special.Solenoid.bAirConnection", "Solenoid.svsAirConnection", "Air Connection", ref dummyException);
                CheckCustom("Special.Solenoid.bElecConnection", "Solenoid.svsElecConnection", "Electrical Connection", ref dummyException);
                CheckCustom("Special.Solenoid.bModel", "Solenoid.svsModel", "Model", ref dummyException);
                CheckCustom("Special.Solenoid.bAgency", "Solenoid.svsAgency", "Agency", ref dummyException);
                CheckCustom("Special.Solenoid.bApproval", "Solenoid.svsApproval", "Approval", ref dummyException);
                CheckCustom("Special.Solenoid.bApprovalDesc", "Solenoid.svsApprovalDesc", "Approval Description", ref dummyException);
                // The solenoid and switch groups label this item "Approval Notation", while the
                // positioner and transducer groups use "Approval Note".
                CheckCustom("Special.Solenoid.bApprovalNote", "Solenoid.svsApprovalNote", "Approval Notation", ref dummyException);
                CheckCustom("Special.Solenoid.bEnclosureRating", "Solenoid.svsEnclosureRating", "Enclosure Rating", ref dummyException);

                // Group 12 has thirteen switch items, with numbered type and indicate pairs for
                // switch 1 and then switch 2.
                dummyException.nComponentOrder = 12;
                dummyException.szComponent = "Switch";
                CheckCustom("Special.Switch.bMfg", "Switch.svsMfg", "Manufacturer", ref dummyException);
                CheckCustom("Special.Switch.bModel", "Switch.svsModel", "Model", ref dummyException);
                // The two switches are listed in the order type then indicate for each, so switch
                // 1's pair comes before any switch 2 item.
                CheckCustom("Special.Switch.bSwitch1Type", "Switch.svsSwitch1Type", "Switch Type 1", ref dummyException);
                CheckCustom("Special.Switch.bSwitch1Indicate", "Switch.svsSwitch1Indicate", "Switch Indicate 1", ref dummyException);
                CheckCustom("Special.Switch.bSwitch2Type", "Switch.svsSwitch2Type", "Switch Type 2", ref dummyException);
                CheckCustom("Special.Switch.bSwitch2Indicate", "Switch.svsSwitch2Indicate", "Switch Indicate 2", ref dummyException);
                CheckCustom("Special.Switch.bElecConnection", "Switch.svsElecConnection", "Electrical Connection", ref dummyException);
                CheckCustom("Special.Switch.bElectrical", "Switch.svsElectrical", "Electrical", ref dummyException);
                CheckCustom("Special.Switch.bAgency", "Switch.svsAgency", "Agency", ref dummyException);
                CheckCustom("Special.Switch.bApproval", "Switch.svsApproval", "Approval", ref dummyException);
                CheckCustom("Special.Switch.bApprovalDesc", "Switch.svsApprovalDesc", "Approval Description", ref dummyException);
                CheckCustom("Special.Switch.bApprovalNote", "Switch.svsApprovalNote", "Approval Notation", ref dummyException);
                CheckCustom("Special.Switch.bEnclosureRating", "Switch.svsEnclosureRating", "Enclosure Rating", ref dummyException);

                // Group 13 has five booster items, ending with the maximum input and output
                // pressures.
                dummyException.nComponentOrder = 13;
                dummyException.szComponent = "Booster";
                CheckCustom("Special.Booster.bMfg", "Booster.svsMfg", "Manufacturer", ref dummyException);
                CheckCustom("Special.Booster.bModel", "Booster.svsModel", "Model", ref dummyException);
                CheckCustom("Special.Booster.bAirConnection", "Booster.svsAirConnection", "Air Connection", ref dummyException);
                CheckCustom("Special.Booster.bMaxInputPress", "Booster.svsMaxInputPress", "Max Input Pressure", ref dummyException);
                CheckCustom("Special.Booster.bMaxOutputPress", "Booster.svsMaxOutputPress", "Max Output Pressure", ref dummyException);

                // Group 14 has four tubing items. Their flag paths revert to the
                // Parameters.Specials root, while the value paths start at Tubing.
                dummyException.nComponentOrder = 14;
                dummyException.szComponent = "Tubing";
                CheckCustom("Parameters.Specials.bTubeType", "Tubing.svsFittingTypeMatl", "Fitting Type", ref dummyException);
                // The label carries "(min)" while the value path names svsFittingSize. Only the
                // label is shown text.
                CheckCustom("Parameters.Specials.bTubeFit", "Tubing.svsFittingSize", "Tubing Size(min)", ref dummyException);
                CheckCustom("Parameters.Specials.bTubeGauge", "Tubing.svsGaugeScale", "Tubing Gauge", ref dummyException);
                CheckCustom("Parameters.Specials.bTubeMat", "Tubing.svsTubingMatl", "Tubing Material", ref dummyException);

                // Group 15, the last one, numbered 15, holds the additional airset. It is separate
                // from the airset items already listed under Positioner and Transducer.
                dummyException.nComponentOrder = 15;
                dummyException.szComponent = "Additional Airset";
                // Both calls in this group share the bAirSet flag path, so one setting covers both
                // the airset and its gauge type.
                CheckCustom("Parameters.Specials.bAirSet", "Airset.svsAirset", "Airset", ref dummyException);
                CheckCustom("Parameters.Specials.bAirSet", "Airset.svsAirsetGaugeType", "Airset Gauge", ref dummyException);


            }

            catch (Exception WinException)
            {
                // In mode 0 the error goes to HandleException together with the mode, and the
                // method returns normally. Items after the failing call are not processed, and the
                // caller continues with whatever m_ExceptionArray holds.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, WinException, "LoadCvExceptions", "QSRC");
                else
                {
                    // In any other mode only the exception message is logged, with method and
                    // class names, notifyIcon1 by ref, and the sVNXFile and sPrintStartTime
                    // values.
                    ExceptionHandler.WriteLog(WinException.Message, "LoadCvExceptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    // Exit code 7 ends the whole process here, so no caller code runs after a
                    // failure outside mode 0.
                    Environment.Exit(7);
                }
            }

        }

        /// <summary>
        /// The level-instrument counterpart of LoadCvExceptions. It uses the same clear,
        /// assign-heading, call-CheckCustom pattern with its own six groups, ordered 0 to 5.
        /// Because both methods clear the same m_ExceptionArray, running one after the other
        /// discards what the first produced. Error handling is identical apart from the method name
        /// passed to ExceptionHandler.
        /// </summary>
        private void LoadLvExceptions()
        {

            // As in the valve list, one try covers every group, so the first failing call ends the
            // whole walk.
            try
            {
                // Cleared before any item is checked, so prior contents from either load method
                // are dropped even if a later call throws.
                m_ExceptionArray.Clear();
                //Dummy exception to be used in the check custom routine below...
                typeException dummyException = new typeException();

                // Order 0 again. The numbering restarts in this method rather than continuing from
                // the valve groups.
                dummyException.nComponentOrder = 0;
                dummyException.szComponent = "Mechanism and Displacer Chamber";
                // All seven calls in this first group use flag and value paths rooted at
                // ServiceLevel, each with its own b-prefixed flag.
                CheckCustom("ServiceLevel.bSpecialConstruction", "ServiceLevel.svsConstruction", "Construction", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialMounting", "ServiceLevel.svsMounting", "Mounting", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialConnection", "ServiceLevel.svsConnection", "Connection", ref dummyException);
                // The short labels Size and Rating rely on the "Mechanism and Displacer Chamber"
                // heading in the shared record to say which part they refer to.
                CheckCustom("ServiceLevel.bSpecialMechDispSize", "ServiceLevel.svsMechDispSize", "Size", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialMechDispRating", "ServiceLevel.svsMechDispRating", "Rating", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialMechDispFlangeFinish", "ServiceLevel.svsMechDispFlangeFinish", "Flange Facing", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialArmHousingLength", "ServiceLevel.svsArmHousingLength", "Arm Housing Length", ref dummyException);


                // Group 1 has two displacer items, Range and Hanger Extension.
                dummyException.nComponentOrder = 1;
                dummyException.szComponent = "Displacer";
                CheckCustom("ServiceLevel.bSpecialRange", "ServiceLevel.svsRange", "Range", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialHangerExtension", "ServiceLevel.svsHangerExtension", "Hanger Extension", ref dummyException);


                // Group 2 has two torque tube items. The heading is reset first, so they are not
                // filed under Displacer.
                dummyException.nComponentOrder = 2;
                dummyException.szComponent = "Torque Tube";
                CheckCustom("ServiceLevel.bSpecialTempProtection", "ServiceLevel.svsTempProtection", "Temperature Protection", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialTorqueTubeType", "ServiceLevel.svsTorqueTubeType", "Torque Tube Type", ref dummyException);


                // Group 3 has eight items: four drain items sharing bSpecialDrain, then four vent
                // items sharing bSpecialVent.
                dummyException.nComponentOrder = 3;
                dummyException.szComponent = "Auxiliary Connections";
                // The value paths in this group start with s rather than svs like the rest of
                // ServiceLevel, and they are passed as written.
                CheckCustom("ServiceLevel.bSpecialDrain", "ServiceLevel.sDrainConnection", "Drain Connection", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialDrain", "ServiceLevel.sDrainSize", "Drain Size", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialDrain", "ServiceLevel.sDrainFlangeFinish", "Drain Flange Finish", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialDrain", "ServiceLevel.sDrainRating", "Drain Rating", ref dummyException);
                // The vent items mirror the drain items attribute for attribute, in the same
                // order: connection, size, flange finish, rating.
                CheckCustom("ServiceLevel.bSpecialVent", "ServiceLevel.sVentConnection", "Vent Connection", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialVent", "ServiceLevel.sVentSize", "Vent Size", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialVent", "ServiceLevel.sVentFlangeFinish", "Vent Flange Finish", ref dummyException);
                CheckCustom("ServiceLevel.bSpecialVent", "ServiceLevel.sVentRating", "Vent Rating", ref dummyException);


                // Group 4 has eleven material items, each paired with its own LevelMaterials flag
                // path.
                dummyException.nComponentOrder = 4;
                dummyException.szComponent = "Materials of Construction";
                CheckCustom("LevelMaterials.bSpecialMechChamber", "LevelMaterials.svsMechChamber", "Mech Chamber Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialDisplacerChamber", "LevelMaterials.svsDisplacerChamber", "Displacer Chamber Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialTorqueTubeHousing", "LevelMaterials.svsTorqueTubeHousing", "Torque Tube Housing Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialTorqueTube", "LevelMaterials.svsTorqueTube", "Torque Tube Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialTorqueArm", "LevelMaterials.svsTorqueArm", "Torque Arm Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialKnifeEdge", "LevelMaterials.svsKnifeEdge", "Knife Edge Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialDisplacer", "LevelMaterials.svsDisplacer", "Displacer Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialDisplacerHanger", "LevelMaterials.svsDisplacerHanger", "Displacer Hanger Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialGaskets", "LevelMaterials.svsGaskets", "Gasket Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialStuds", "LevelMaterials.svsStuds", "Stud Material", ref dummyException);
                CheckCustom("LevelMaterials.bSpecialNuts", "LevelMaterials.svsNuts", "Nut Material", ref dummyException);


                // Group 5 has seventeen instrument items. Every one shares the single
                // Instrument.bSpecial flag path, so one setting governs all of them.
                dummyException.nComponentOrder = 5;
                dummyException.szComponent = "Instrument Mechanism(s)";
                // Primary mechanism items come first, then secondary, then mounting, connection
                // and approval items.
                CheckCustom("Instrument.bSpecial", "Instrument.svsPrimeMechType", "Primary Type", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsPrimeMechOutput", "Primary Output", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsPrimeMechAction", "Primary Action", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsPrimeMechAirset", "Primary Airset", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsPrimeMechAirsetGauge", "Primary Airset Gauge", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsSecondaryMechType", "Secondary Type", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsSecondaryMechOutput", "Secondary Output", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsSecondaryMechAction", "Secondary Action", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsMounting", "Mounting", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsOrientation", "Orientation", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsOutputConnection", "Output Connection", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsAgency", "Agency", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsApproval", "Approval", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsApprovalDesc", "Approval Description", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsApprovalNote", "Approval Note", ref dummyException);
                CheckCustom("Instrument.bSpecial", "Instrument.svsApprovalRef", "Approval Reference", ref dummyException);
                // The label "Housing" is paired with the svsEnclosureRating value path. The label
                // is display text and the path is used as written.
                CheckCustom("Instrument.bSpecial", "Instrument.svsEnclosureRating", "Housing", ref dummyException);


            }
            catch (Exception WinException)
            {
                // As in the valve method, mode 0 reports the error and returns normally, leaving
                // later groups unprocessed.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, WinException, "LoadLvExceptions", "QSRC");
                else
                {
                    // Only the message is logged here, with "LoadLvExceptions" as the method name
                    // so the log entry can be told apart from the valve method's.
                    ExceptionHandler.WriteLog(WinException.Message, "LoadLvExceptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    // Exit code 7 matches the valve method, so the process end code alone does not
                    // show which list failed.
                    Environment.Exit(7);
                }
            }


        }


    }
}
