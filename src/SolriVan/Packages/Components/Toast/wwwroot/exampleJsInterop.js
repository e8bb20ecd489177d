// Module imported by ExampleJsInterop: asks the user with the browser's prompt and returns the answer.
export function showPrompt(message) {
    return prompt(message);
}
