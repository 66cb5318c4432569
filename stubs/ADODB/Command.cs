// Replaces ADODB.Command, Parameters and Parameter of the ADO COM interop: a command with named
// parameters, run on its connection's ADO.NET provider.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ADODB
{
    public class Command
    {
        private Connection activeConnection;
        private string commandText;
        private CommandTypeEnum commandType = CommandTypeEnum.adCmdText;
        private readonly Parameters parameters = new Parameters();

        public Connection ActiveConnection
        {
            get { return activeConnection; }
            set { activeConnection = value; }
        }

        public string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        public CommandTypeEnum CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public Parameters Parameters
        {
            get { return parameters; }
        }

        /// <summary>A named parameter; the provider takes its type from the value, so Type is not used.</summary>
        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            Parameter parameter = new Parameter();
            parameter.Name = Name;
            parameter.Direction = Direction;
            parameter.Size = Size;
            parameter.Value = Value;
            return parameter;
        }

        /// <summary>
        /// Runs the command with the values of Parameters and the type of CommandType (the meaning
        /// of a Missing Parameters argument and Options -1) and returns its rows, a closed
        /// recordset when it returns none. Output values are copied back to Parameters.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            using (DbCommand cmd = activeConnection.CreateCommand(commandText))
            {
                cmd.CommandType = (System.Data.CommandType)(int)commandType;
                foreach (Parameter parameter in parameters.Items)
                {
                    DbParameter dbParameter = cmd.CreateParameter();
                    dbParameter.ParameterName = parameter.Name;
                    dbParameter.Direction = parameter.Direction == ParameterDirectionEnum.adParamReturnValue
                        ? ParameterDirection.ReturnValue : (ParameterDirection)(int)parameter.Direction;
                    dbParameter.Size = parameter.Size;
                    dbParameter.Value = parameter.Value ?? DBNull.Value;
                    cmd.Parameters.Add(dbParameter);
                }
                RecordsetClass rs = new RecordsetClass();
                RecordsAffected = rs.Load(cmd, CommandBehavior.Default);
                for (int i = 0; i < parameters.Items.Count; i++)
                {
                    if (parameters.Items[i].Direction != ParameterDirectionEnum.adParamInput)
                    {
                        parameters.Items[i].Value = cmd.Parameters[i].Value;
                    }
                }
                return rs;
            }
        }
    }

    public class Parameters
    {
        internal readonly List<Parameter> Items = new List<Parameter>();

        public void Append(object Object)
        {
            Items.Add((Parameter)Object);
        }
    }

    public class Parameter
    {
        private string name;
        private ParameterDirectionEnum direction = ParameterDirectionEnum.adParamInput;
        private int size;
        private object value;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ParameterDirectionEnum Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public object Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
