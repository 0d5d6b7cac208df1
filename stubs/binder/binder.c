/*
 * A stand-in for RobotC's binder.dll, which is Windows-only and can't be had here.
 * It holds the binder's state in the process: the motor, sensor and variable channels,
 * the platform type, and the emulator's and the simulation's states, requests and reset.
 * Only the functions that BinderData calls are here.
 */

enum { SUCCESS, FAIL, WRONGTYPE, INITERROR, INVALIDINDEX, INVALIDVALUE };
enum { emulatorStateUnloaded, emulatorStateStopped, emulatorStateRunning, emulatorStateSuspended };
enum { emulator_Debug_Start = 1, emulator_Debug_Stop, emulator_Debug_Suspend, emulator_Debug_Resume };

#define CHANNELS 16
#define MOTOR_SIZE 6
#define SENSOR_SIZE 7
#define VARIABLE_SIZE 8
#define PLATFORM_MAX 31 /* platformUnspecified */
#define SIMULATION_MAX 2 /* simulatorStateRunning */

static int motors[CHANNELS][MOTOR_SIZE];
static int sensors[CHANNELS][SENSOR_SIZE];
static int variables[CHANNELS][VARIABLE_SIZE];

static int platformType;
static int emulatorState;
static int emulatorChange, emulatorCommand;
static int simulationState;
static int simulationChange, simulationRequest;
static int simulationReset;

unsigned Binder3_GetMotorSize( void ) { return MOTOR_SIZE; }
unsigned Binder3_GetSensorSize( void ) { return SENSOR_SIZE; }
unsigned Binder3_GetVariableSize( void ) { return VARIABLE_SIZE; }

/* Finds a slot of a channel; type (a sensor's type or a variable's key) must match slot 0 unless it is 0. */
static int find( int *table, int size, int channel, int type, int index, int **place )
{
	if ( channel < 0 || channel >= CHANNELS || index < 0 || index >= size )
		return INVALIDINDEX;
	if ( type != 0 && table[channel * size] != type )
		return WRONGTYPE;
	*place = &table[channel * size + index];
	return SUCCESS;
}

static int get( int *table, int size, int channel, int type, int index, int *value )
{
	int *place;
	int err = find( table, size, channel, type, index, &place );
	if ( err == SUCCESS )
		*value = *place;
	return err;
}

/* Writes value, or adds it when delta is set, and gives the old value to prevValue when it isn't NULL. */
static int put( int *table, int size, int channel, int type, int index, int value, int delta, int *prevValue )
{
	int *place;
	int err = find( table, size, channel, type, index, &place );
	if ( err != SUCCESS )
		return err;
	if ( prevValue )
		*prevValue = *place;
	*place = delta ? *place + value : value;
	return SUCCESS;
}

int Binder3_GetMotorValue( int channel, int index, int *value )
{
	return get( &motors[0][0], MOTOR_SIZE, channel, 0, index, value );
}

int Binder3_SetMotorValue( int channel, int index, int value )
{
	return put( &motors[0][0], MOTOR_SIZE, channel, 0, index, value, 0, 0 );
}

int Binder3_GetSensorValue( int channel, int type, int index, int *value )
{
	return get( &sensors[0][0], SENSOR_SIZE, channel, type, index, value );
}

int Binder3_SetSensorValue( int channel, int type, int index, int value, int *prevValue )
{
	return put( &sensors[0][0], SENSOR_SIZE, channel, type, index, value, 0, prevValue );
}

int Binder3_ReportSensorDelta( int channel, int type, int index, int delta, int *prevValue )
{
	return put( &sensors[0][0], SENSOR_SIZE, channel, type, index, delta, 1, prevValue );
}

int Binder3_GetVariableValue( int channel, int key, int index, int *value )
{
	return get( &variables[0][0], VARIABLE_SIZE, channel, key, index, value );
}

int Binder3_SetVariableValue( int channel, int key, int index, int value, int *prevValue )
{
	return put( &variables[0][0], VARIABLE_SIZE, channel, key, index, value, 0, prevValue );
}

int Binder3_ReportVariableDelta( int channel, int key, int index, int delta, int *prevValue )
{
	return put( &variables[0][0], VARIABLE_SIZE, channel, key, index, delta, 1, prevValue );
}

int Binder2_UpdatePlatformType( int type )
{
	if ( type < 0 || type > PLATFORM_MAX )
		return INVALIDVALUE;
	platformType = type;
	return SUCCESS;
}

int Binder2_GetPlatformType( int *type )
{
	*type = platformType;
	return SUCCESS;
}

int Binder3_UpdateEmulatorState( unsigned id, int state )
{
	if ( state < emulatorStateUnloaded || state > emulatorStateSuspended )
		return INVALIDVALUE;
	emulatorState = state;
	return SUCCESS;
}

int Binder2_GetEmulatorState( int *state )
{
	*state = emulatorState;
	return SUCCESS;
}

/* Leaves the debug command that brings the emulator to the requested state. */
int Binder2_RequestEmulatorState( int state )
{
	switch ( state )
	{
	case emulatorStateStopped:
		emulatorCommand = emulator_Debug_Stop;
		break;
	case emulatorStateRunning:
		emulatorCommand = emulatorState == emulatorStateSuspended ? emulator_Debug_Resume : emulator_Debug_Start;
		break;
	case emulatorStateSuspended:
		emulatorCommand = emulator_Debug_Suspend;
		break;
	default:
		return INVALIDVALUE;
	}
	emulatorChange = 1;
	return SUCCESS;
}

int Binder2_CheckForChangeEmulatorState( int *command )
{
	if ( !emulatorChange )
		return 0;
	emulatorChange = 0;
	*command = emulatorCommand;
	return 1;
}

int Binder2_UpdateSimulationState( int state )
{
	if ( state < 0 || state > SIMULATION_MAX )
		return INVALIDVALUE;
	simulationState = state;
	return SUCCESS;
}

int Binder2_GetSimulationState( int *state )
{
	*state = simulationState;
	return SUCCESS;
}

int Binder2_RequestSimulationState( int state )
{
	if ( state < 0 || state > SIMULATION_MAX )
		return INVALIDVALUE;
	simulationRequest = state;
	simulationChange = 1;
	return SUCCESS;
}

int Binder2_CheckForChangeSimulationState( int *state )
{
	if ( !simulationChange )
		return 0;
	simulationChange = 0;
	*state = simulationRequest;
	return 1;
}

int Binder2_ResetSimulation( void )
{
	simulationReset = 1;
	return SUCCESS;
}

int Binder2_GetSimulationReset( void )
{
	return simulationReset;
}

/* Reads the reset flag and lowers it. */
int Binder2_CheckForSimulationReset( void )
{
	int reset = simulationReset;
	simulationReset = 0;
	return reset;
}
