using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

// Does the host's part: sets the game's callbacks on an OnComplete class and delivers the native
// SDK's reply to it by method name, as the engine does; or sends the balance request.
public static class Program
{
	public static void Main(string[] args)
	{
		if(args[0] == "getBalance")
		{
			if(args[1] == "iOS") MobageBalanceManageriOS.getBalance(); else MobageBalanceManagerAndroid.getBalance();
			return;
		}
		Type type = typeof(MobageDispatcher).Assembly.GetType(args[0] + ".OnComplete", true);
		object onComplete = Activator.CreateInstance(type);
		foreach(MethodInfo set in type.GetMethods().Where(m => m.Name.StartsWith("Set") && m.Name.EndsWith("CallBack")))
		{
			// A delegate of the setter's type that prints its name and the values that it receives.
			Type delegateType = set.GetParameters()[0].ParameterType;
			ParameterExpression[] parameters = delegateType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
			Expression values = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
			Expression print = Expression.Call(typeof(Program).GetMethod(nameof(Print)), Expression.Constant(delegateType.Name), values);
			set.Invoke(onComplete, new object[] { Expression.Lambda(delegateType, print, parameters).Compile() });
		}
		MethodInfo method = type.GetMethod(args[1]);
		string reply = args.Length > 2 ? args[2] : "";
		// The reply goes as an int where the method takes one, else as the native side hands it over.
		object[] arguments = method.GetParameters().Select(p => p.ParameterType == typeof(int)
			? (object)int.Parse(reply) : Encoding.Latin1.GetString(Encoding.UTF8.GetBytes(reply))).ToArray();
		method.Invoke(onComplete, BindingFlags.DoNotWrapExceptions, null, arguments, null);
	}

	public static void Print(string name, object[] values)
	{
		Console.WriteLine(name + string.Concat(values.Select(v =>
		{
			// The writer's validation refuses a bare int or bool, which some callbacks receive.
			LitJson.JsonWriter writer = new LitJson.JsonWriter { Validate = false };
			LitJson.JsonMapper.ToJson(v, writer);
			return " " + writer;
		})));
	}
}
